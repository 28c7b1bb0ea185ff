/*
 * Makes FairyGUI create GameSettingDeveloperNode wherever the package uses its URL.
 */
using FairyGUI;

namespace GameCreditsUI
{
	public class GameCreditsUIBinder
	{
		public static void BindAll()
		{
			UIObjectFactory.SetPackageItemExtension(GameSettingDeveloperNode.URL, typeof(GameSettingDeveloperNode));
		}
	}
}
