namespace CommonUI
{
	/// <summary>
	/// The confirm alert over a list: the alert panel, its text and the sure and cancel buttons
	/// (AlertConfirmWindow).
	/// </summary>
	public class AlertConfirmNode : FairyGUI.GComponent
	{
		public FairyGUI.GGroup alert;
		public FairyGUI.GTextField contentLabel;
		public AlertConfirmButton sureButton;
		public AlertCancelButton cancelButton;

		public const string URL = "ui://qplaitbvalcfnd";

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			this.contentLabel = (FairyGUI.GTextField)this.GetChildAt(1);
			this.sureButton = (AlertConfirmButton)this.GetChildAt(2);
			this.cancelButton = (AlertCancelButton)this.GetChildAt(3);
			this.alert = (FairyGUI.GGroup)this.GetChildAt(4);
		}
	}
}
