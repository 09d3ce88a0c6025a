/*
 * Loads an XML file found under the current directory into a placeholder element; freeMemory drops
 * that element.
 */
using System.Xml.Linq;

namespace NetunimXML {
	
	public class Container
	{
		public XElement element;
		public string path;
		public Container(string path, bool compress)
		{
			element=new XElement("temp");
			XMLExtension.TryLoad(element, this.path = System.Environment.CurrentDirectory + path, compress);
		}
		public void freeMemory()
		{
			element=null;
		}
	}	
}
