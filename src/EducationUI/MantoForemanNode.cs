using FairyGUI;

namespace EducationUI
{
	/// <summary>
	/// The foreman of an activated manto, with its upgrade mark.
	/// </summary>
	public class MantoForemanNode : GComponent
	{
		public const string URL = "ui://i5c3g3lsmfore0";

		public MantoNode mantoNode;

		public GObject eduUpNode;

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);
			eduUpNode = GetChild("eduUpNode");
		}
	}
}
