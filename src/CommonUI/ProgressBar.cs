/*
 * Progress bar from CommonUI that binds its first controller as status, child 0 as whiteStripes
 * and child 4 as countLabel. Children 1 to 3 are not exposed, and bar value handling stays with
 * GProgressBar.
 */
namespace CommonUI
{
	public class ProgressBar : FairyGUI.GProgressBar
    {
		public FairyGUI.Controller status;
		public FairyGUI.GImage whiteStripes;
		public FairyGUI.GTextField countLabel;

		public const string URL = "ui://qplaitbvcp53i";

		public ProgressBar()
		{
		}

		public static ProgressBar CreateInstance()
		{
			return (ProgressBar)FairyGUI.UIPackage.CreateObject("CommonUI", "ProgressBar");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			this.status = this.GetControllerAt(0);
			this.whiteStripes = (FairyGUI.GImage)this.GetChildAt(0);
			this.countLabel = (FairyGUI.GTextField)this.GetChildAt(4);
		}
	}
}
