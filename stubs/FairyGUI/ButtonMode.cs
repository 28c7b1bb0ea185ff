// Stand-in for FairyGUI.ButtonMode: a common button, a check box or a radio button.
namespace FairyGUI
{
	public enum ButtonMode
	{
		Common,
		Check,
		Radio
	}
}
