using FairyGUI;
using FairyGUI.Utils;

namespace CowboyPackUI
{
	/// <summary>
	/// The drawn cowboy's upgrade offer: the cowboy (Spine graph, name, level badge) now and as the
	/// upgrade makes it (icon, stars, level), the ad button and the cost button; the frame's close
	/// button turns it down. status shows the buttons' animation (playAni); animation's hooks start
	/// the level, star and button animations.
	/// </summary>
	public class OpenPackageAdNode : GComponent
	{
		public Controller status;
		public GComponent frame;
		public GGraph cowboyAniGraph;
		public GTextField cowboyNameLabel;
		public GComponent levelNode;
		public GTextField titleLabel;
		public GLoader nowCowboyIcon;
		public GComponent nowStarNode;
		public GTextField nowLevelLabel;
		public GLoader targetCowboyIcon;
		public GComponent targetStarNode;
		public GTextField targetLevelLabel;
		public GButton adButton;
		public GButton costBtn;
		public Transition animation;
		public Transition levelAni;
		public Transition starAni;
		public Transition onlyAdBtnAni;
		public Transition adAndCostBtnAni;
		public const string URL = "ui://gb6c1bmsopnad1";

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			status = GetControllerAt(0);
			frame = (GComponent)GetChildAt(0);
			cowboyAniGraph = (GGraph)GetChildAt(1);
			cowboyNameLabel = (GTextField)GetChildAt(2);
			levelNode = (GComponent)GetChildAt(3);
			titleLabel = (GTextField)GetChildAt(4);
			nowCowboyIcon = (GLoader)GetChildAt(5);
			nowStarNode = (GComponent)GetChildAt(6);
			nowLevelLabel = (GTextField)GetChildAt(7);
			targetCowboyIcon = (GLoader)GetChildAt(8);
			targetStarNode = (GComponent)GetChildAt(9);
			targetLevelLabel = (GTextField)GetChildAt(10);
			adButton = (GButton)GetChildAt(11);
			costBtn = (GButton)GetChildAt(12);
			animation = GetTransitionAt(0);
			levelAni = GetTransitionAt(1);
			starAni = GetTransitionAt(2);
			onlyAdBtnAni = GetTransitionAt(3);
			adAndCostBtnAni = GetTransitionAt(4);
		}
	}
}
