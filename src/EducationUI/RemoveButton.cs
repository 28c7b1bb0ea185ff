/*
 * Button from EducationUI that exposes its background and trash-can images at child indexes 0 and
 * 1. ConstructFromXML binds them after the base class builds the button.
 */
namespace EducationUI
{
	public class RemoveButton : FairyGUI.GButton
    {
		public FairyGUI.GImage background;
		public FairyGUI.GImage trashCanIcon;

		public const string URL = "ui://i5c3g3lsidc985";

		public RemoveButton()
		{
		}

		public static RemoveButton CreateInstance()
		{
			return (RemoveButton)FairyGUI.UIPackage.CreateObject("EducationUI", "RemoveButton");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			this.background = (FairyGUI.GImage)this.GetChildAt(0);
			this.trashCanIcon = (FairyGUI.GImage)this.GetChildAt(1);
		}
	}
}
