/*
 * Maps the battle-over package's result, chest and cup items to their classes, so FairyGUI builds
 * those types.
 */
namespace BattleOverUI
{
	using FairyGUI;

	public class BattleOverUIBinder
	{
		public static void BindAll()
		{
			UIObjectFactory.SetPackageItemExtension(GrabResultNode.URL, typeof(GrabResultNode));
			UIObjectFactory.SetPackageItemExtension(ChestIconNode.URL, typeof(ChestIconNode));
			UIObjectFactory.SetPackageItemExtension(GameOverCupNode.URL, typeof(GameOverCupNode));
		}
	}
}
