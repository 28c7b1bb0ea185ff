using System.Collections.Generic;
using DG.Tweening;
using EducationAnimation;
using FairyGUI;
using GameLib.MVC.Handler;
using GameLib.NotificationCenter;
using Spine.Unity;
using UnityEngine;

namespace EducationUI
{
	/// <summary>
	/// The main screen: the player's status bar, a tab page for each part of the game (manto, trade,
	/// weapon, battle) chosen by the page controller through its tab button (page + "Tab"), the side
	/// entries, the top bar's buttons, the daily reward button and a floating confirm line. Each page
	/// shows its own child, named after the page, whose list is the current list. educationNode is
	/// the main screen on the stage, null off it.
	/// </summary>
	public class EducationNode : GComponent
	{
		public const string EducationTabChangeNotification = NotificationDefine.EducationTabChangeNotification;

		public const string URL = "ui://i5c3g3lsedun0";

		public static EducationNode educationNode;

		public Controller page;
		public StatusNode statusNode;
		public TradeNode tradeNode;
		public WeaponNode weaponNode;
		public SubTopBar subTopBar;
		public GroundNode groundNode;
		public EntryComboBox entryComboxBox;
		public DailyRewardBtn dailyRewardBtn;
		public GTextField confirmLabel;
		public NpcButton npcButton;
		public GGraph flash;
		public GObject mantoAlertNode;

		/// <summary>
		/// The guide character: idle on the screen, its guide state while a guide runs, off and
		/// back in on a tab change.
		/// </summary>
		private HumanData _npc;

		/// <summary>
		/// A manto's unlock animation is playing.
		/// </summary>
		public bool isPlayUnlockMantoAni;

		/// <summary>
		/// The tabs' unlock animation: Stop while none plays. The animation is not in the slice.
		/// </summary>
		public UnlockEffectStatus unlockEffectStatus;

		private int _disableTouchCount;

		/// <summary>
		/// The content list of the page shown.
		/// </summary>
		public GList currentList { get; private set; }

		public override void ConstructFromResource()
		{
			base.ConstructFromResource();
			Awake();
		}

		public override void Dispose()
		{
			if (educationNode == this)
			{
				educationNode = null;
			}
			_npc.Stop();
			NotificationCenter.Default.RemoveRegister(UnlockSystemDataHandler.ReloadList, this);
			base.Dispose();
		}

		private void Awake()
		{
			educationNode = this;
			confirmLabel.visible = false;
			page.onChanged.Add(PageChangedEvent);
			ShowPage();
			for (int i = 0; i < page.pageCount; i++)
			{
				string tabPage = page.GetPageName(i);
				GetChild(tabPage + "Tab").onClick.Add(() => TabClickEvent(tabPage));
			}
			RefreshMantoAlertNode();
			NotificationCenter.Default.Register(UnlockSystemDataHandler.ReloadList, this, UnlockSystemEvent);

			_npc = new HumanData();
			SkeletonAnimation sa = SkeletonAnimation_Init.getSkeletonAnimationGGraph("npc", 1f, npcButton.graph);
			_npc.AddState(AnimateState.StateTypeNpcIdle, new NpcIdleState { sa = sa, machine = _npc });
			_npc.AddState(AnimateState.StateTypeNpcGuide, new NpcGuideState { sa = sa, machine = _npc });
			_npc.AddState(AnimateState.StateTypeLeaveScene, new LeaveSceneState { sa = sa, machine = _npc });
			_npc.AddTrigger("tabChange", new TabChangeTrigger { machine = _npc });
			_npc.AddTrigger("levelUp", new LevelUpTrigger());
			_npc.AddTrigger("pvpVictory", new PVPVictoryTrigger());
			_npc.Enter(AnimateState.StateTypeNpcIdle);
		}

		/// <summary>
		/// The character goes to its guide state when a guide starts and back to idle when it ends.
		/// </summary>
		protected override void OnUpdate()
		{
			base.OnUpdate();
			bool isGuiding = DataHandler<GuideDataHandler>.Instance.IsGuiding;
			if (_npc.currentState.type == (isGuiding ? AnimateState.StateTypeNpcIdle : AnimateState.StateTypeNpcGuide))
			{
				_npc.Enter(isGuiding ? AnimateState.StateTypeNpcGuide : AnimateState.StateTypeNpcIdle);
			}
			_npc.Update(Time.deltaTime);
		}

		/// <summary>
		/// The side entries among the systems newly unlocked pop in with the panel's unlock animation;
		/// a newly unlocked trade tab lets its guide check.
		/// </summary>
		private void UnlockSystemEvent(NotificationMessage msg)
		{
			Dictionary<string, object> unlocked = (Dictionary<string, object>)msg.UserInfo;
			entryComboxBox.unlockSystem(unlocked);
			if (unlocked.ContainsKey("tradeTab"))
				NotificationCenter.Default.Post("GuideStepUnlockTradeTabNotification");
		}

		/// <summary>
		/// A tab selects its page; the trade, weapon and battle tabs, while their system (tradeTab, ...)
		/// is locked, show its locked notice instead and the page stays.
		/// </summary>
		private void TabClickEvent(string tabPage)
		{
			if (tabPage == "manto" || DataHandler<UnlockSystemDataHandler>.Instance.isSystemUnlocked(tabPage + "Tab"))
			{
				page.selectedPage = tabPage;
				return;
			}
			IPopupWindow notice;
			if (tabPage == "trade")
				notice = new TradeLockedWindow();
			else if (tabPage == "weapon")
				notice = new WeaponLockedWindow();
			else
				notice = new BattleLockedWindow();
			SingletonData<PopupManager>.Instance.ShowWindow(notice);
		}

		private void PageChangedEvent()
		{
			ShowPage();
			NotificationCenter.Default.Post(EducationTabChangeNotification, this, page.selectedPage);
		}

		/// <summary>
		/// The west shop, the weapon page, chosen: what a change to its page does.
		/// </summary>
		public void WestShopSelectedEvent()
		{
			PageChangedEvent();
		}

		private void ShowPage()
		{
			for (int i = 0; i < page.pageCount; i++)
			{
				GComponent pageNode = (GComponent)GetChild(page.GetPageName(i));
				pageNode.visible = i == page.selectedIndex;
				if (pageNode.visible)
				{
					currentList = (GList)pageNode.GetChild("list");
				}
			}
			subTopBar.visible = groundNode.visible = page.selectedPage == "weapon";
		}

		/// <summary>
		/// The page node of that tab ("manto", "trade", ...).
		/// </summary>
		public GObject GetChildByTabPage(string tabPage)
		{
			return GetChild(tabPage);
		}

		/// <summary>
		/// Where the status bar's dollar counter stands on the stage, for rewards that fly to it.
		/// </summary>
		public static Vector2 dollarPos
		{
			get
			{
				GObject dollar = educationNode.statusNode.dollar;
				return dollar.parent.LocalToRoot(dollar.xy, GRoot.inst);
			}
		}

		/// <summary>
		/// The gold counter swells and settles, as a flying gold icon reaches it.
		/// </summary>
		public void PumpGoldResourceBar()
		{
			GObject gold = statusNode.gold;
			DOTween.Kill(gold);
			gold.scale = Vector2.one;
			DOTween.Sequence().Append(gold.TweenScale(new Vector2(1.2f, 1.2f), 0.1f)).Append(gold.TweenScale(Vector2.one, 0.1f)).SetTarget(gold);
		}

		/// <summary>
		/// Count icons of the object fly, one after another, from one point of the screen to
		/// another, and are gone.
		/// </summary>
		public void TradeRewardAnimation(Vector2 from, Vector2 to, ObjectData objectData, int count)
		{
			for (int i = 0; i < count; i++)
			{
				GLoader icon = new GLoader();
				icon.url = objectData.Url;
				icon.xy = from;
				icon.touchable = false;
				AddChild(icon);
				DOTween.Sequence().AppendInterval(i * 0.05f).Append(icon.TweenMove(to, 0.5f)).OnComplete(() => icon.Dispose());
			}
		}

		/// <summary>
		/// Shows the text at the given height; it floats up, fades and hides.
		/// </summary>
		public void PlayConfirmAni(string content, float posY)
		{
			DOTween.Kill(confirmLabel);
			confirmLabel.text = content;
			confirmLabel.y = posY;
			confirmLabel.alpha = 1f;
			confirmLabel.visible = true;
			confirmLabel.TweenMoveY(posY - 100f, 1f);
			confirmLabel.TweenFade(0f, 1f).OnComplete(() => confirmLabel.visible = false);
		}

		/// <summary>
		/// The screen takes no touch while any animation that asked so still plays.
		/// </summary>
		public void increaseDisableTouch()
		{
			_disableTouchCount++;
			touchable = false;
		}

		public void decreaseDisableTouch()
		{
			_disableTouchCount--;
			touchable = _disableTouchCount <= 0;
		}

		/// <summary>
		/// The main screen's part of a manto's unlock blast: the manto page shakes and settles, and
		/// the alert mark no longer counts the shaft activated.
		/// </summary>
		public void UnlockMantoAnimation()
		{
			RefreshMantoAlertNode();
			GObject manto = GetChild("manto");
			DOTween.Kill(manto, true);
			Sequence sequence = DOTween.Sequence().SetTarget(manto);
			for (int i = 0; i < 4; i++)
			{
				sequence.Append(manto.TweenMoveY(manto.y + (i % 2 == 0 ? 10f : -10f), 0.05f));
			}
			sequence.Append(manto.TweenMoveY(manto.y, 0.05f));
		}

		/// <summary>
		/// A white flash over the whole screen that fades out.
		/// </summary>
		public void GlobalFlashAnimation()
		{
			DOTween.Kill(flash);
			flash.alpha = 1f;
			flash.visible = true;
			flash.TweenFade(0f, 0.5f).OnComplete(() => flash.visible = false);
		}

		/// <summary>
		/// The mark that a manto wants the player's attention shows while a shaft is unlocked and
		/// waits to be activated.
		/// </summary>
		public void RefreshMantoAlertNode()
		{
			List<MantoData> mantoDatas = DataHandler<MantoDataHandler>.Instance.ShowMantoDatas;
			mantoAlertNode.visible = mantoDatas.Exists(x => x.Status == MantoStatus.Unlocked);
		}

		/// <summary>
		/// The battle tab, where the team for the arena is prepared.
		/// </summary>
		public void GotoBattlePrepareHeroEvent()
		{
			page.selectedPage = "battle";
		}

		/// <summary>
		/// The weapon tab, where the props are sold.
		/// </summary>
		public void GotoWeaponPropShop()
		{
			page.selectedPage = "weapon";
			subTopBar.weaponBar.status.selectedPage = "prop";
			weaponNode.Tab = WeaponNodeTab.Prop;
		}

		/// <summary>
		/// The weapon tab, where the weapons are sold.
		/// </summary>
		public void GotoWeaponShopWeaponEvent()
		{
			page.selectedPage = "weapon";
			subTopBar.weaponBar.status.selectedPage = "weapon";
			subTopBar.weaponBar.weaponTab.skillType.selectedPage = "weapon";
			weaponNode.Tab = WeaponNodeTab.Weapon;
		}

		/// <summary>
		/// The icon of what was bought rises from where it was bought and fades.
		/// </summary>
		public void BuyObjectAnimation(GObject from, ObjectData objectData)
		{
			GLoader icon = new GLoader();
			icon.url = objectData.Url;
			icon.xy = from.parent.LocalToRoot(from.xy, GRoot.inst);
			icon.touchable = false;
			AddChild(icon);
			DOTween.Sequence().Append(icon.TweenMoveY(icon.y - 150f, 0.5f)).Join(icon.TweenFade(0f, 0.5f)).OnComplete(() => icon.Dispose());
		}

		public static EducationNode CreateInstance()
		{
			return (EducationNode)UIPackage.CreateObject("EducationUI", "EducationNode");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			page = GetController("page");
			statusNode = (StatusNode)GetChild("statusNode");
			tradeNode = (TradeNode)GetChild("trade");
			weaponNode = (WeaponNode)GetChild("weapon");
			subTopBar = (SubTopBar)GetChild("subTopBar");
			groundNode = (GroundNode)GetChild("groundNode");
			entryComboxBox = (EntryComboBox)GetChild("entryComboxBox");
			dailyRewardBtn = (DailyRewardBtn)GetChild("dailyRewardBtn");
			confirmLabel = (GTextField)GetChild("confirmLabel");
			npcButton = (NpcButton)GetChild("npcButton");
			flash = (GGraph)GetChild("flash");
			mantoAlertNode = GetChild("mantoAlertNode");
		}
	}
}
