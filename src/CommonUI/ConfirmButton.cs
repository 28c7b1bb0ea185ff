/*
 * A button type bound to the CommonUI ConfirmButton item; CreateInstance builds one from the
 * package.
 */
namespace CommonUI
{
	public class ConfirmButton : FairyGUI.GButton
	{
		public const string URL = "ui://qplaitbvcfbtn1";

		public ConfirmButton()
		{
		}

		public static ConfirmButton CreateInstance()
		{
			return (ConfirmButton)FairyGUI.UIPackage.CreateObject("CommonUI", "ConfirmButton");
		}
	}
}
