/*
 * Maps the backpack package's prop and buff cells to their classes, so FairyGUI builds those
 * types.
 */
namespace BackpackUI
{
	using FairyGUI;

	public class BackpackUIBinder
	{
		public static void BindAll()
		{
			UIObjectFactory.SetPackageItemExtension(PropCellNode.URL, typeof(PropCellNode));
			UIObjectFactory.SetPackageItemExtension(BuffCellNode.URL, typeof(BuffCellNode));
		}
	}
}
