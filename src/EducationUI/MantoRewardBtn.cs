using FairyGUI;

namespace EducationUI
{
	/// <summary>
	/// The mileage reward button of a locked manto, with the graph its animation plays in.
	/// </summary>
	public class MantoRewardBtn : GButton
	{
		public const string URL = "ui://i5c3g3lsmrwd0";

		public GGraph saGrap;

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);
			saGrap = (GGraph)GetChild("saGrap");
		}
	}
}
