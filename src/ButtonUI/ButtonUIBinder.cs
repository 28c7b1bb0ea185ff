/*
 * Registers the five ButtonUI button classes by URL, so FairyGUI builds those items as them and
 * binds their fields. It must run before any of them is created.
 */
using FairyGUI;

namespace ButtonUI
{
	public class ButtonUIBinder
	{
		public static void BindAll()
		{
			UIObjectFactory.SetPackageItemExtension(AdBtn.URL, typeof(AdBtn));
			UIObjectFactory.SetPackageItemExtension(GreenPlusButton.URL, typeof(GreenPlusButton));
			UIObjectFactory.SetPackageItemExtension(OrangeButton9.URL, typeof(OrangeButton9));
			UIObjectFactory.SetPackageItemExtension(OrangeButton17.URL, typeof(OrangeButton17));
			UIObjectFactory.SetPackageItemExtension(OpenPackgeAdButton.URL, typeof(OpenPackgeAdButton));
		}
	}
}
