// Stand-in for FairyGUI.Utils.XML: one element of a package description, handed to ConstructFromXML.
using System.Xml.Linq;

namespace FairyGUI.Utils
{
	public class XML
	{
		internal readonly XElement element;

		internal XML(XElement element)
		{
			this.element = element;
		}

		public string name
		{
			get { return element.Name.LocalName; }
		}

		public string GetAttribute(string attrName)
		{
			var a = element.Attribute(attrName);
			return a == null ? null : a.Value;
		}
	}
}
