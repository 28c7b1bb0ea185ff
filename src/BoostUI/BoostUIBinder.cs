/*
 * Registers BoostNode under its URL so it is built typed.
 */
using FairyGUI;

namespace BoostUI
{
	public class BoostUIBinder
	{
		public static void BindAll()
		{
			UIObjectFactory.SetPackageItemExtension(BoostNode.URL, typeof(BoostNode));
		}
	}
}
