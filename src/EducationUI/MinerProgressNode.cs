/*
 * EducationUI component that binds a progress bar, a card background and a GLoader icon at child
 * indexes 0 to 2. The bar is typed as the base GProgressBar, so any subclass built there still
 * passes the cast.
 */
namespace EducationUI
{
	public class MinerProgressNode : FairyGUI.GComponent
    {
		public FairyGUI.GProgressBar progressBar;
		public FairyGUI.GImage cardBg;
		public FairyGUI.GLoader minerIcon;

		public const string URL = "ui://i5c3g3lskhfm5j";

		public MinerProgressNode()
		{
		}

		public static MinerProgressNode CreateInstance()
		{
			return (MinerProgressNode)FairyGUI.UIPackage.CreateObject("EducationUI", "MinerProgressNode");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			this.progressBar = (FairyGUI.GProgressBar)this.GetChildAt(0);
			this.cardBg = (FairyGUI.GImage)this.GetChildAt(1);
			this.minerIcon = (FairyGUI.GLoader)this.GetChildAt(2);
		}
	}
}
