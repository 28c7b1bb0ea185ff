/*
 * A button type bound to the CommonUI AlertCancelButton item; CreateInstance builds one from the
 * package.
 */
namespace CommonUI
{
	public class AlertCancelButton : FairyGUI.GButton
	{
		public const string URL = "ui://qplaitbvcnbtn1";

		public AlertCancelButton()
		{
		}

		public static AlertCancelButton CreateInstance()
		{
			return (AlertCancelButton)FairyGUI.UIPackage.CreateObject("CommonUI", "AlertCancelButton");
		}
	}
}
