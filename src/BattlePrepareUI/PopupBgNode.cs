/*
 * Has no bound children; CreateInstance only casts the package object, which needs the binder's
 * registration.
 */
using FairyGUI;

namespace BattlePrepareUI
{
	/// <summary>
	/// A popup's background.
	/// </summary>
	public class PopupBgNode : GComponent
	{
		public const string URL = "ui://0zlwsuklppbg1";

		public static PopupBgNode CreateInstance()
		{
			return (PopupBgNode)UIPackage.CreateObject("BattlePrepareUI", "PopupBgNode");
		}
	}
}
