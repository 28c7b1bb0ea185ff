/*
 * Registers the CowboyPackUI item URLs with FairyGUI's object factory so that items are created as
 * these classes. Call it before any of them is created, or OpenPackageAdNode's ConstructFromXML
 * never runs and its fields stay null.
 */
using FairyGUI;

namespace CowboyPackUI
{
	public class CowboyPackUIBinder
	{
		public static void BindAll()
		{
			UIObjectFactory.SetPackageItemExtension(CowboyWindowNode.URL, typeof(CowboyWindowNode));
			UIObjectFactory.SetPackageItemExtension(CowboyListNode.URL, typeof(CowboyListNode));
			UIObjectFactory.SetPackageItemExtension(CowboyPackageListNode.URL, typeof(CowboyPackageListNode));
			UIObjectFactory.SetPackageItemExtension(CowboyJuniorPackageNode.URL, typeof(CowboyJuniorPackageNode));
			UIObjectFactory.SetPackageItemExtension(CowboySeniorPackageNode.URL, typeof(CowboySeniorPackageNode));
			UIObjectFactory.SetPackageItemExtension(OpenPackageAdNode.URL, typeof(OpenPackageAdNode));
		}
	}
}
