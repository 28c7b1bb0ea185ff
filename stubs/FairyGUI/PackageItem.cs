// Stand-in for FairyGUI.PackageItem: one component of a package description.
using System.Xml.Linq;

namespace FairyGUI
{
	public class PackageItem
	{
		public UIPackage owner;
		public string id;
		public string name;
		public string extention;
		internal XElement xml;

		public string URL
		{
			get { return "ui://" + owner.id + id; }
		}
	}
}
