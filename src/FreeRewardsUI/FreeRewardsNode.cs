using FairyGUI;
using FairyGUI.Utils;

namespace FreeRewardsUI
{
	/// <summary>
	/// The free ad rewards: the next small prize, the big prize for all the day's ads, the ad
	/// button, and the cooldown once they are all watched (status getable or cooldown).
	/// </summary>
	public class FreeRewardsNode : GComponent
	{
		public Controller status;
		public Controller bigPrizeType;
		public GGraph bgGraph;
		public GButton adBtn;
		public GLoader bigPrizeIcon;
		public GTextField bigPrizeCount;
		public GComponent packStarNode;
		public GComponent speedUpPropsNode;
		public GTextField bigTipsLabel;
		public GLoader littlePrizeIcon;
		public GTextField littlePrizeCount;
		public GTextField littleTipsLabel;
		public GTextField cooldownLabel;
		public Transition alertTra;
		public const string URL = "ui://fr33rwd5frnode";

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			status = GetControllerAt(0);
			bigPrizeType = GetControllerAt(1);
			bgGraph = (GGraph)GetChildAt(0);
			adBtn = (GButton)GetChildAt(1);
			bigPrizeIcon = (GLoader)GetChildAt(2);
			bigPrizeCount = (GTextField)GetChildAt(3);
			packStarNode = (GComponent)GetChildAt(4);
			speedUpPropsNode = (GComponent)GetChildAt(5);
			bigTipsLabel = (GTextField)GetChildAt(6);
			littlePrizeIcon = (GLoader)GetChildAt(7);
			littlePrizeCount = (GTextField)GetChildAt(8);
			littleTipsLabel = (GTextField)GetChildAt(9);
			cooldownLabel = (GTextField)GetChildAt(10);
			alertTra = GetTransitionAt(0);
		}
	}
}
