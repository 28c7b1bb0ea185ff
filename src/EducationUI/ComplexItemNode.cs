using FairyGUI;

namespace EducationUI
{
	/// <summary>
	/// What a recipe makes: the complex's icon and the count.
	/// </summary>
	public class ComplexItemNode : GLabel
	{
		public const string URL = "ui://i5c3g3lscpxi0";

		public GTextField countLabel;

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);
			countLabel = (GTextField)GetChild("countLabel");
		}
	}
}
