using FairyGUI;

namespace ShopUI
{
	/// <summary>
	/// The shop window's list background.
	/// </summary>
	public class ShopListNodeBg : GComponent
	{
		public const string URL = "ui://xm3lzsavstutf";
	}
}
