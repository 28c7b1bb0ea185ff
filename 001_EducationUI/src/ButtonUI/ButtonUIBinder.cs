using FairyGUI;

namespace ButtonUI
{
	public class ButtonUIBinder
	{
		public static void BindAll()
		{
			UIObjectFactory.SetPackageItemExtension(AdBtn.URL, typeof(AdBtn));
		}
	}
}
