/*
 * Typed wrapper for an EmailUI reward panel with a status controller, title and content texts,
 * close, grab and delete buttons, a reward GList, a group and a reward animation node.
 * CreateInstance builds it from the package, and ConstructFromXML binds everything by index after
 * base construction.
 */
namespace EmailUI
{
	public class EmailDailyRewardsNode : FairyGUI.GComponent
    {
		public FairyGUI.Controller status;
		public FairyGUI.GImage background;
		public FairyGUI.GButton closeButton;
		public FairyGUI.GTextField title;
		public FairyGUI.GTextField content;
		public FairyGUI.GButton grabButton;
		public FairyGUI.GImage EmotionsImage;
		public FairyGUI.GButton deleteButton;
		public FairyGUI.GList rewardList;
		public FairyGUI.GGroup group;
		public EmailRewardsAnimationNode rewardAnimationNode;

		public const string URL = "ui://4okvlew2i2se1g";

		public EmailDailyRewardsNode()
		{
		}

		public static EmailDailyRewardsNode CreateInstance()
		{
			return (EmailDailyRewardsNode)FairyGUI.UIPackage.CreateObject("EmailUI", "EmailDailyRewardsNode");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			this.status = this.GetControllerAt(0);
			this.background = (FairyGUI.GImage)this.GetChildAt(0);
			this.closeButton = (FairyGUI.GButton)this.GetChildAt(1);
			this.title = (FairyGUI.GTextField)this.GetChildAt(2);
			this.content = (FairyGUI.GTextField)this.GetChildAt(3);
			this.grabButton = (FairyGUI.GButton)this.GetChildAt(4);
			this.EmotionsImage = (FairyGUI.GImage)this.GetChildAt(5);
			// Index 6 is skipped, so that child stays unexposed. Any change to the editor order
			// must keep indexes 7 to 10 matched to these types.
			this.deleteButton = (FairyGUI.GButton)this.GetChildAt(7);
			this.rewardList = (FairyGUI.GList)this.GetChildAt(8);
			this.group = (FairyGUI.GGroup)this.GetChildAt(9);
			// As the last bound child, the animation node draws above the earlier children,
			// because FairyGUI renders later children on top.
			this.rewardAnimationNode = (EmailRewardsAnimationNode)this.GetChildAt(10);
		}
	}
}
