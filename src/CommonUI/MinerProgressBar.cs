/*
 * Progress bar from CommonUI that exposes its background image and a text field. ConstructFromXML
 * binds them at child indexes 0 and 2 and leaves child 1 unbound.
 */
namespace CommonUI
{
	public class MinerProgressBar : FairyGUI.GProgressBar
    {
		public FairyGUI.GImage bg;
		public FairyGUI.GTextField label;

		public const string URL = "ui://qplaitbvc1901b";

		public MinerProgressBar()
		{
		}

		public static MinerProgressBar CreateInstance()
		{
			return (MinerProgressBar)FairyGUI.UIPackage.CreateObject("CommonUI", "MinerProgressBar");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			this.bg = (FairyGUI.GImage)this.GetChildAt(0);
			this.label = (FairyGUI.GTextField)this.GetChildAt(2);
		}
	}
}
