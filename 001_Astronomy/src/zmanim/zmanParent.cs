/*
 * A zmanHour that depends on other entries, named by integer IDs in parents and resolved through
 * the shared zmanHour.ZmanimHour dictionary. The IDs are read from, and written back as, repeated
 * Azman elements. CheckParent throws zmanException when old is already a parent or an ancestor
 * found through foreFathers. ChangeParents rewrites IDs in place.
 */
using System.Collections.Generic;
using System.Linq;
using Hour;
using PlaceAstronomy;
using static Hour.hour;
using System.Xml.Linq;
using NetunimXML;


namespace zmanim
{
    public abstract class zmanParent : zmanHour
    {

        public readonly int[] parents;

        protected zmanParent(XElement element) : base(element)
        {
            // Each Azman child element is cast to int; an element whose text is not an integer
            // makes the cast throw.
            parents = element.Elements("Azman").Select(x => (int)x).ToArray();
        }

        public override XElement ToElement(string name = null)
        {
            XElement element = base.ToElement(name);
            foreach (int azman in parents)
                element.Add(new XElement("Azman", azman));
            return element;
        }
        public zmanParent()
        {
        }


        public zmanParent(int[] parents, string n, hour.Jalterel h, place p, int ID, tnaeyJalterel t) : base(n, h, p, ID, t)
        {
            this.parents = parents;
        }

        public void CheckParent(zmanHour old)
        {
            foreach (int azman in parents)
            {
                if (zmanHour.ZmanimHour.ContainsKey(azman))
                    if (zmanHour.ZmanimHour[azman] == old
                        || (zmanHour.ZmanimHour[azman] is zmanParent &&
                        (zmanHour.ZmanimHour[azman] as zmanParent).foreFathers().Contains(old)))
                        throw new zmanException(old, zmanHour.ZmanimHour[azman]);
            }
        }
        /// <summary>
        /// Walks depth first. Each parent found in ZmanimHour is yielded, followed by the ancestors
        /// of any parent that is a zmanParent. IDs missing from the dictionary are skipped, and an
        /// entry reached by two paths is yielded twice. The parent graph must contain no loops for
        /// the walk to end.
        /// </summary>
        IEnumerable<zmanHour> foreFathers()
        {
            foreach (int elem in parents)
            {
                if (zmanHour.ZmanimHour.ContainsKey(elem))
                {
                    if (zmanHour.ZmanimHour[elem] is zmanParent)
                    {
                        yield return zmanHour.ZmanimHour[elem];
                        foreach (zmanHour ancestor in (zmanHour.ZmanimHour[elem] as zmanParent).foreFathers())
                            yield return ancestor;
                    }
                    else
                        yield return zmanHour.ZmanimHour[elem];
                }
            }
        }
        /// <summary>
        /// מחליף הורה ישן בהורה חדש
        /// </summary>
        /// <param name="old"></param>
        /// <param name="New"></param>
        public void ChangeParents(zmanHour old, zmanHour New)
        {
            // Changes the parents array itself, replacing every position equal to old.ID, so any
            // duplicate IDs are all rewritten.
            for (int index = 0; index < this.parents.Length; index++)
                if (this.parents[index] == old.ID)
                    this.parents[index] = New.ID;
        }
    }
}
