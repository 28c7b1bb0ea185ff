using FairyGUI;

namespace EducationUI
{
	/// <summary>
	/// The unlock cost of a locked manto: the object's icon and the count.
	/// </summary>
	public class MantoUnlockCostNode : GComponent
	{
		public const string URL = "ui://i5c3g3lsmcost0";

		public GLoader costIcon;

		public GTextField costLabel;

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);
			costIcon = (GLoader)GetChild("costIcon");
			costLabel = (GTextField)GetChild("costLabel");
		}
	}
}
