using FairyGUI;

namespace EducationUI
{
	/// <summary>
	/// The row of quick speed-up props.
	/// </summary>
	public class FastSpeedUpPropListNode : GComponent
	{
		public const string URL = "ui://i5c3g3lsfsupl0";

		public GList propsList;

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);
			propsList = (GList)GetChild("propsList");
		}
	}
}
