/*
 * Registers the three MantoRewardUI node classes with UIObjectFactory, so package items at their
 * URLs are built as those types.
 */
using FairyGUI;

namespace MantoRewardUI
{
	public class MantoRewardUIBinder
	{
		public static void BindAll()
		{
			UIObjectFactory.SetPackageItemExtension(MantoRewardMainNode.URL, typeof(MantoRewardMainNode));
			UIObjectFactory.SetPackageItemExtension(MantoRewardListNode.URL, typeof(MantoRewardListNode));
			UIObjectFactory.SetPackageItemExtension(MantoRewardCellNode.URL, typeof(MantoRewardCellNode));
		}
	}
}
