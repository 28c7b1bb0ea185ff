/*
 * Makes FairyGUI build FreeRewardsNode for its URL; call before creating one.
 */
using FairyGUI;

namespace FreeRewardsUI
{
	public class FreeRewardsUIBinder
	{
		public static void BindAll()
		{
			UIObjectFactory.SetPackageItemExtension(FreeRewardsNode.URL, typeof(FreeRewardsNode));
		}
	}
}
