using FairyGUI;

namespace ButtonUI
{
	public class ButtonUIBinder
	{
		public static void BindAll()
		{
			UIObjectFactory.SetPackageItemExtension(AdBtn.URL, typeof(AdBtn));
			UIObjectFactory.SetPackageItemExtension(OrangeButton9.URL, typeof(OrangeButton9));
		}
	}
}
