/*
 * Typed wrapper for an EmailUI panel that exposes 33 children by index: an animation node, a
 * background, a close button, titles, an image, rich-text blocks, fourteen line images, seven text
 * fields and a group. CreateInstance builds it from the package. FairyGUI then calls
 * ConstructFromXML, which binds indexes 0 to 32 in order after the base class creates the
 * children. Every field is null before that call.
 */
namespace EmailUI
{
	public class EmailDeleteFilesNode : FairyGUI.GComponent
    {
		public EmailRewardsAnimationNode rewardAnimationNode;
		public FairyGUI.GImage backgorund;
		public FairyGUI.GButton closeButton;
		public FairyGUI.GTextField title;
		public FairyGUI.GImage image;
		public FairyGUI.GTextField titleInfo;
		public FairyGUI.GRichTextField richText1;
		public FairyGUI.GRichTextField richText2;
		public FairyGUI.GTextField title1;
		public FairyGUI.GTextField title2;
		public FairyGUI.GRichTextField richText3;
		public FairyGUI.GImage line1;
		public FairyGUI.GImage line2;
		public FairyGUI.GImage line3;
		public FairyGUI.GImage line4;
		public FairyGUI.GImage line5;
		public FairyGUI.GImage line6;
		public FairyGUI.GImage line7;
		public FairyGUI.GImage line8;
		public FairyGUI.GImage line9;
		public FairyGUI.GImage line10;
		public FairyGUI.GImage line11;
		public FairyGUI.GImage line12;
		public FairyGUI.GImage line13;
		public FairyGUI.GImage line14;
		public FairyGUI.GTextField text1;
		public FairyGUI.GTextField text2;
		public FairyGUI.GTextField text3;
		public FairyGUI.GTextField text4;
		public FairyGUI.GTextField text5;
		public FairyGUI.GTextField text6;
		public FairyGUI.GTextField text7;
		public FairyGUI.GGroup group;

		public const string URL = "ui://4okvlew2kmqhm";

		public EmailDeleteFilesNode()
		{
		}

		public static EmailDeleteFilesNode CreateInstance()
		{
			return (EmailDeleteFilesNode)FairyGUI.UIPackage.CreateObject("EmailUI", "EmailDeleteFilesNode");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			// The animation node is child 0, so later children draw above it.
			this.rewardAnimationNode = (EmailRewardsAnimationNode)this.GetChildAt(0);
			this.backgorund = (FairyGUI.GImage)this.GetChildAt(1);
			this.closeButton = (FairyGUI.GButton)this.GetChildAt(2);
			this.title = (FairyGUI.GTextField)this.GetChildAt(3);
			this.image = (FairyGUI.GImage)this.GetChildAt(4);
			this.titleInfo = (FairyGUI.GTextField)this.GetChildAt(5);
			// Rich-text fields sit at indexes 6, 7 and 10 and plain titles at 8 and 9. Swapping
			// their types in the editor makes these casts throw.
			this.richText1 = (FairyGUI.GRichTextField)this.GetChildAt(6);
			this.richText2 = (FairyGUI.GRichTextField)this.GetChildAt(7);
			this.title1 = (FairyGUI.GTextField)this.GetChildAt(8);
			this.title2 = (FairyGUI.GTextField)this.GetChildAt(9);
			this.richText3 = (FairyGUI.GRichTextField)this.GetChildAt(10);
			// The fourteen line images take the unbroken run of indexes 11 to 24, so lineN is
			// child 10 + N. For example, line5 is child 15.
			this.line1 = (FairyGUI.GImage)this.GetChildAt(11);
			this.line2 = (FairyGUI.GImage)this.GetChildAt(12);
			this.line3 = (FairyGUI.GImage)this.GetChildAt(13);
			this.line4 = (FairyGUI.GImage)this.GetChildAt(14);
			this.line5 = (FairyGUI.GImage)this.GetChildAt(15);
			this.line6 = (FairyGUI.GImage)this.GetChildAt(16);
			this.line7 = (FairyGUI.GImage)this.GetChildAt(17);
			this.line8 = (FairyGUI.GImage)this.GetChildAt(18);
			this.line9 = (FairyGUI.GImage)this.GetChildAt(19);
			this.line10 = (FairyGUI.GImage)this.GetChildAt(20);
			this.line11 = (FairyGUI.GImage)this.GetChildAt(21);
			this.line12 = (FairyGUI.GImage)this.GetChildAt(22);
			this.line13 = (FairyGUI.GImage)this.GetChildAt(23);
			this.line14 = (FairyGUI.GImage)this.GetChildAt(24);
			// The text fields follow directly at 25 to 31, so textN is child 24 + N. For example,
			// text3 is child 27.
			this.text1 = (FairyGUI.GTextField)this.GetChildAt(25);
			this.text2 = (FairyGUI.GTextField)this.GetChildAt(26);
			this.text3 = (FairyGUI.GTextField)this.GetChildAt(27);
			this.text4 = (FairyGUI.GTextField)this.GetChildAt(28);
			this.text5 = (FairyGUI.GTextField)this.GetChildAt(29);
			this.text6 = (FairyGUI.GTextField)this.GetChildAt(30);
			this.text7 = (FairyGUI.GTextField)this.GetChildAt(31);
			// The group is the last bound child, at index 32. Inserting any child before it shifts
			// the index and breaks this cast.
			this.group = (FairyGUI.GGroup)this.GetChildAt(32);
		}
	}
}
