/*
 * Makes FairyGUI build ForemanNode and ForemanCurrentNode for their URLs; call before those items
 * are created.
 */
using FairyGUI;

namespace ForemanUI
{
	public class ForemanUIBinder
	{
		public static void BindAll()
		{
			UIObjectFactory.SetPackageItemExtension(ForemanNode.URL, typeof(ForemanNode));
			UIObjectFactory.SetPackageItemExtension(ForemanCurrentNode.URL, typeof(ForemanCurrentNode));
		}
	}
}
