/*
 * A fixed boundary point of one of twelve sections: its longitude is sug times 30 and its latitude
 * is double.Epsilon. Both coordinates reject assignment by throwing MethodAccessException, and the
 * display name comes from a shared table.
 */
using System;
using Astronomy;
namespace Astronomy
{
    /// <summary>
    /// מייצג נקודת גבול של מזל
    /// </summary>
    public class gvulMazalot : coordinate
    {
        /// <summary>
        /// Indexed by (int)sug, so sug must be 0 to 11 or the lookup throws
        /// IndexOutOfRangeException.
        /// </summary>
        static string[] names = {"טלה", "שור", "תאומים", "סרטן", "אריה", "בתולה", "מאזניים", "עקרב", "קשת", "גדי", "דלי", "דגים"};
        gvul psug;

        public gvulMazalot(gvul sug)
        {
            this.sug = sug;
        }
        public gvul sug { get { return psug; } protected set{ psug = value; } }

        public override Degrees.degrees longitude
        {
            // Example: a sug with value 3 gives 90.
            get { return (Degrees.degrees) ((int) sug*30); }
            set{throw new MethodAccessException();}
        }
        public override Degrees.degreesMinus latitude
        {
            get { return (Degrees.degreesMinus) double.Epsilon; }
            set { throw new MethodAccessException(); }
        }

        public override string ToString()
        {
            return sug.ToString();
        }
        public static string name(gvul sug)
        {
            return names[(int) sug];
        }
        public string Name { get { return names[(int) sug]; } }
    }
}
