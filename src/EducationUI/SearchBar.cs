/*
 * Search bar from EducationUI that binds a background, an icon, a GTextInput for typed text and a
 * delete button at indexes 0 to 3. Callers read or clear the input's text and react to the button.
 */
namespace EducationUI
{
	public class SearchBar : FairyGUI.GComponent
    {
		public FairyGUI.GImage background;
		public FairyGUI.GImage icon;
		public FairyGUI.GTextInput inputLabel;
		public FairyGUI.GButton deleteButton;

		public const string URL = "ui://i5c3g3lsidc97u";

		public SearchBar()
		{
		}

		public static SearchBar CreateInstance()
		{
			return (SearchBar)FairyGUI.UIPackage.CreateObject("EducationUI", "SearchBar");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			this.background = (FairyGUI.GImage)this.GetChildAt(0);
			this.icon = (FairyGUI.GImage)this.GetChildAt(1);
			this.inputLabel = (FairyGUI.GTextInput)this.GetChildAt(2);
			this.deleteButton = (FairyGUI.GButton)this.GetChildAt(3);
		}
	}
}
