using FairyGUI;

namespace CowboyPackUI
{
	/// <summary>
	/// The character list part of the pack shop.
	/// </summary>
	public class CowboyListNode : GComponent
	{
		public const string URL = "ui://gb6c1bmsdw85p";
	}
}
