namespace EducationUI
{
	/// <summary>
	/// The button that takes a prop into battle ("select") or leaves it ("cancel").
	/// </summary>
	public class PropSelectButton : FairyGUI.GButton
	{
		public FairyGUI.Controller status;

		public const string URL = "ui://i5c3g3lspsbtn0";

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			this.status = this.GetController("status");
		}
	}
}
