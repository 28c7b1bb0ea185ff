namespace EducationUI
{
	/// <summary>
	/// An equipment's value with its kind, Damage or Health.
	/// </summary>
	public class AttributeNode : FairyGUI.GComponent
	{
		public FairyGUI.Controller status;
		public FairyGUI.GTextField valueLabel;

		public const string URL = "ui://i5c3g3lsattr0";

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			this.status = this.GetController("status");
			this.valueLabel = (FairyGUI.GTextField)this.GetChild("valueLabel");
		}
	}
}
