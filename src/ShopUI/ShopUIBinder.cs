using FairyGUI;

namespace ShopUI
{
	public class ShopUIBinder
	{
		/// <summary>
		/// Run before any ShopUI object is created, or objects come out as plain components and the
		/// typed casts fail.
		/// </summary>
		public static void BindAll()
		{
			UIObjectFactory.SetPackageItemExtension(BuySeniorPackageBtn.URL, typeof(BuySeniorPackageBtn));
			UIObjectFactory.SetPackageItemExtension(VipBtn.URL, typeof(VipBtn));
			UIObjectFactory.SetPackageItemExtension(ShopWindowNode.URL, typeof(ShopWindowNode));
			UIObjectFactory.SetPackageItemExtension(ShopListNodeBg.URL, typeof(ShopListNodeBg));
		}
	}
}
