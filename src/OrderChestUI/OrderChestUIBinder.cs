using FairyGUI;

namespace OrderChestUI
{
	public class OrderChestUIBinder
	{
		/// <summary>
		/// Run before any OrderChestUI object is created, or objects come out as plain components
		/// and the typed casts fail.
		/// </summary>
		public static void BindAll()
		{
			UIObjectFactory.SetPackageItemExtension(OrdersChestNode.URL, typeof(OrdersChestNode));
			UIObjectFactory.SetPackageItemExtension(OrdersChestRewardCellNode.URL, typeof(OrdersChestRewardCellNode));
		}
	}
}
