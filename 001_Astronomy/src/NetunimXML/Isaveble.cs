/*
 * Contract for types read from and written to XML under given element names.
 */
using System.Xml.Linq;

namespace NetunimXML
{
    public interface Isaveble
    {
        XElement ToElement(string name=null);
        Isaveble FromElement(XElement element);
        string NameElement { get; }
        string NameListElement { get; }
    }
}
