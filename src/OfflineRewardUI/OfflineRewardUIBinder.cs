/*
 * Registers the OfflineRewardUI ore and gold node classes with UIObjectFactory, so their URLs
 * build those types.
 */
namespace OfflineRewardUI
{
	using FairyGUI;

	public class OfflineRewardUIBinder
	{
		public static void BindAll()
		{
			UIObjectFactory.SetPackageItemExtension(OfflineRewardOreNode.URL, typeof(OfflineRewardOreNode));
			UIObjectFactory.SetPackageItemExtension(OfflineRewardGoldNode.URL, typeof(OfflineRewardGoldNode));
		}
	}
}
