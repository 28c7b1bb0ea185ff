using FairyGUI;

namespace EducationUI
{
	/// <summary>
	/// The order chest; its isRare page tells a rare chest.
	/// </summary>
	public class OrderChestBtn : GButton
	{
		public const string URL = "ui://i5c3g3lsochb0";

		public Controller isRare;

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);
			isRare = GetController("isRare");
		}
	}
}
