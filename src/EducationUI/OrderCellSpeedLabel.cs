using FairyGUI;

namespace EducationUI
{
	/// <summary>
	/// An order's speed-up rate, and the countdown of the prop that speeds that ore alone (red
	/// while one does).
	/// </summary>
	public class OrderCellSpeedLabel : GComponent
	{
		public const string URL = "ui://i5c3g3lsospd0";

		public Controller colorStatus;

		public GTextField speedLabel1;

		public GTextField speedLabel2;

		public GTextField speedLabel3;

		public TimeLabelNode timeLabelNode;

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);
			colorStatus = GetController("colorStatus");
			speedLabel1 = (GTextField)GetChild("speedLabel1");
			speedLabel2 = (GTextField)GetChild("speedLabel2");
			speedLabel3 = (GTextField)GetChild("speedLabel3");
			timeLabelNode = (TimeLabelNode)GetChild("timeLabelNode");
		}
	}
}
