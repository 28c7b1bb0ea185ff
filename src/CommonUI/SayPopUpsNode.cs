/*
 * Speech-style popup built on GLabel. It binds two images and a rich-text title by child index,
 * and binds t1 as the component's first transition, which callers can Play.
 */
namespace CommonUI
{
	public class SayPopUpsNode : FairyGUI.GLabel
    {
		public FairyGUI.GImage background;
		public FairyGUI.GImage down;
		public FairyGUI.GRichTextField titleLabel;
		public FairyGUI.Transition t1;

		public const string URL = "ui://qplaitbvpg4ha3m";

		public SayPopUpsNode()
		{
		}

		public static SayPopUpsNode CreateInstance()
		{
			return (SayPopUpsNode)FairyGUI.UIPackage.CreateObject("CommonUI", "SayPopUpsNode");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			this.background = (FairyGUI.GImage)this.GetChildAt(0);
			this.down = (FairyGUI.GImage)this.GetChildAt(1);
			this.titleLabel = (FairyGUI.GRichTextField)this.GetChildAt(2);
			this.t1 = this.GetTransitionAt(0);
		}
	}
}
