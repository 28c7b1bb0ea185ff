using FairyGUI;

namespace CowboyPackUI
{
	/// <summary>
	/// The pack shop's row of packs: the junior and the senior pack buttons.
	/// </summary>
	public class CowboyPackageListNode : GComponent
	{
		public const string URL = "ui://gb6c1bmsdw85q";
	}
}
