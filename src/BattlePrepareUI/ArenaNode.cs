/*
 * Arena lobby screen showing the chest slot list, the dollar balance, the league rank with its cup
 * count and season countdown, and the rank-up animation. Awake binds the slot renderer, starts a
 * one-second countdown timer, draws everything once and subscribes to chest, bounty and
 * league-rank notifications; OnDestroy undoes the timer and subscriptions. When the last battle's
 * ResultCup lifts the player into a higher rank, ReloadLeagueRankView shows the old icon first.
 * DoPlayCupAnimation then plays the rank-up, and a tap on the rank-up node reveals the new icon.
 * Both the no-rank-up path and the reveal post LeagueRankUpAnimationEndNotification.
 */
using DG.Tweening;
using FairyGUI;
using GameHTTP;
using GameLib.NotificationCenter;
using System.Collections.Generic;
using UnityEngine;

namespace BattlePrepareUI
{
	public class ArenaNode : GComponent
	{
		public 	  LoadingNode     loading		;
		public    GLabel          popupTitle	;
		public    GButton         dollarNode	;
		public    GButton         closeButton	;
		public    GList           chestSlotList	;
 		public    BountyButton    bountyButton	;
 		public	  LeagueRankNode  leagueRankNode;
 		public 	  GButton         battleButton	;
        public    GGraph          battleButtonGuideNode ;
		public    LeagueButton    leagueButton	;
		public 	  LeagueRankUpNode leagueRankUpNode;
		public    Transition      animation     ;
		public    const string    URL			= "ui://0zlwsuklwex4p";

		/// <summary>
		/// Set by ReloadLeagueRankView. It is true only when the current cup count falls in a
		/// higher league rank than the count before the last result.
		/// </summary>
		private bool _playUpAnimation;

		private List<ChestSlotData> _slotDatas;

		public void DoPlayCupAnimation()
		{
			// With no rank-up, the screen is unlocked and the end notification is posted at once,
			// so listeners do not wait for an animation.
			if( !_playUpAnimation ) {
				touchable = true;

				NotificationCenter.Default.Post ("LeagueRankUpAnimationEndNotification");

				return;
			}

			// Touch stays off from here until the icon fade finishes.
			touchable = false;

			// Waits about 0.67 seconds before starting the rank-up.
			TweenSettingsExtensions.AppendInterval( DOTween.Sequence(), 0.6666667f )
				.SetTarget(this)
				.OnComplete(PlayCupAnimation);
		}

		private void PlayCupAnimation()
		{
			touchable = false;

			leagueRankUpNode.visible = true;

			GObject icon = leagueRankNode.leagueRankBtn.rankIconNode;

			leagueRankUpNode.PlayUI1 ();

			Sequence sequence = DOTween.Sequence ();
			sequence.SetTarget (this);

			// The old icon shrinks to 0.78 over a third of a second, then the rank-up node's icon
			// animation starts. The old icon then fades out over about 0.13 seconds, after which
			// both this node and the rank-up node accept touches again.
			sequence.Append(FairyGUIAction.setCurveEase(icon.TweenScale(new Vector2(0.78f, 0.78f), 0.33333334f),  0.23f, 0f, 0.3f, 1f));
			sequence.AppendCallback(() => {
				leagueRankUpNode.PlayIconAnimation ();
			});
			sequence.Append(FairyGUIAction.setCurveEase(icon.TweenFade(0f, 0.13333334f), 0f,0.68f,0.42f,1f));
			sequence.OnComplete(() => {
				touchable = true;
				leagueRankUpNode.touchable = true;
			});

			// Runs alongside the first sequence: about 0.27 seconds in, the level animation starts
			// while the icon is still shrinking.
			Sequence sequence2 = DOTween.Sequence ();
			sequence2.SetTarget (this);

			TweenSettingsExtensions.AppendInterval(sequence2, 0.26666668f);
			TweenSettingsExtensions.AppendCallback(sequence2, () => {
				leagueRankUpNode.PlayLevelAnimation ();
			});
		}

		private void leagueRankUpEvent()
		{
			// Ignores repeated taps; the flag is set before the touch animation starts.
			if (leagueRankUpNode.PlayTouchIng) {
				return;
			}

			leagueRankUpNode.PlayTouchIng = true;
			leagueRankUpNode.PlayTouchAnimation (null);

			// Zeroing ResultCup makes the old and current cup counts equal. The redraw that
			// follows therefore shows the new rank icon and clears _playUpAnimation.
			DataHandler<BattleDataHandler>.Instance.ResultCup = 0;
			ReloadLeagueRankView ();

			// The reveal starts about 0.27 seconds after the tap.
			TweenSettingsExtensions.AppendInterval( DOTween.Sequence().SetTarget(this), 0.26666668f)
				.AppendCallback(PlayLeagueShowAnimation);
		}

		private void PlayLeagueShowAnimation()
		{
			GObject icon = leagueRankNode.leagueRankBtn.rankIconNode;

			Sequence sequence = DOTween.Sequence ();
			sequence.SetTarget (this);

			// Scaling back to full size and fading back in run together over about 0.13 seconds.
			sequence.Append(FairyGUIAction.setCurveEase(icon.TweenScale (new Vector2 (1f, 1f), 0.13333334f), 0.55f, 0.59f, 0.63f, 1f));
			sequence.Join(FairyGUIAction.setCurveEase(icon.TweenFade (1f, 0.13333334f), 0f, 0.59f, 0.23f, 1f));
			sequence.AppendCallback(() => {
				// The values are also set directly, so the icon ends at full scale and full alpha
				// regardless of where the eased tweens stop.
				leagueRankNode.leagueRankBtn.rankIconNode.alpha = 1f;
				leagueRankNode.leagueRankBtn.rankIconNode.scale = new Vector2(1f, 1f);

				leagueRankUpNode.visible = false;

				NotificationCenter.Default.Post ("LeagueRankUpAnimationEndNotification");
			});
		}

		public override void ConstructFromResource ()
		{
			base.ConstructFromResource ();

			Awake ();
		}

		public override void Dispose ()
		{
			OnDestroy ();

			base.Dispose ();
		}

		private void Awake ()
		{
			chestSlotList.itemRenderer = ListItemRenderer;
			// The interval is 1 second and the repeat count is -1 (endless), so UpdateTime runs
			// every second until OnDestroy removes it.
			Timers.inst.Add (1, -1, UpdateTime);

			// Runs after the renderer is assigned, because setting numItems in Reload renders the
			// slots right away.
			Reload ();

			leagueRankUpNode.onClick.Add (leagueRankUpEvent);

			NotificationCenter.Default.Register(ChestNotification.OpenChestResult, this, msg => {
				OpenChestResult(msg);
			});
				
			NotificationCenter.Default.Register (BountyNotification.CollectResult, this, msg => {
				CollectResult(msg);
			});


			NotificationCenter.Default.Register(LeagueRankNotification.UpdateLeagueRank, this, msg => {
				UpdateLeagueRankResult(msg);
			});
		}

		private void UpdateLeagueRankResult(NotificationMessage msg)
		{
			// Unlike ReloadLeagueRankView, this jumps straight to the icon for the current cup
			// count with no rank-up check.
			int cup = DataHandler<UserDataHandler>.Instance.GameUserData.cup;
			LeagueRankData nowData = DataHandler<LeagueRankDataHandler>.Instance.GetLeagueRankData (cup);

			var cupNode = (leagueRankNode.cupNode as CommonUI.CupNode);
			cupNode.countLabel.text = ObjectConvert.toString (cup);
			leagueRankNode.leagueRankBtn.rankIconNode.icon = nowData.ResourceUrl;
		}

		private void OpenChestResult(NotificationMessage msg)
		{
			var socketMsg = msg.UserInfo as WebSocketMessage;

			// Only an ErrorCode of NO_ERROR opens the reward popup; failures are ignored here.
			if (socketMsg.ErrorCode == ServerErrorCode.NO_ERROR) {

				Dictionary<string, object> msgData = ObjectConvert.toDictionary (socketMsg.Data);

				// The chest comes from the response's chestId, and the rewards from its
				// rewardList.
				ChestData data = DataHandler<ChestDataHandler>.Instance.GetCacheData (msgData.intValue ("chestId"));

				var window = new OpenChestWindow (data, msgData.listValue ("rewardList"));
				SingletonData<PopupManager>.Instance.ShowWindow (window);
			}
		}

		private void CollectResult(NotificationMessage msg)
		{
			var socketMsg = msg.UserInfo as WebSocketMessage;
			var request = msg.Source as WebSocketRequest;

			if (socketMsg.ErrorCode == ServerErrorCode.NO_ERROR) {

				Dictionary<string, object> msgData = ObjectConvert.toDictionary (socketMsg.Data);

				// The bounty id is read from the original request's parameters, while the rewards
				// come from the response data.
				BountyData data = DataHandler<BountyDataHandler>.Instance.GetCacheData (request.Params.intValue ("bountyId"));

				var window = new OpenChestWindow(data, msgData.listValue("rewardList"));
				SingletonData<PopupManager>.Instance.ShowWindow(window);
			}
		}

		private void OnDestroy ()
		{
			// Stops the countdown and drops every subscription, so no callback reaches this node
			// after disposal.
			Timers.inst.Remove (UpdateTime);
			NotificationCenter.Default.RemoveRegister (this);
		}

		private void Reload()
		{
			_slotDatas = DataHandler<ChestDataHandler>.Instance.ChestSlotDatas;
			// Setting numItems renders the slots through ListItemRenderer.
			chestSlotList.numItems = _slotDatas.Count;

			var resourceNode = (dollarNode as EducationUI.ResourceNode);
			resourceNode.ResourceData = DataHandler<ResourceDataHandler>.Instance.GetCacheData (ResourceType.Dollar);

			ReloadLeagueRankView ();
            leagueRankUpNode.Reload();
		}

		private void ReloadLeagueRankView()
		{
			int cup = DataHandler<UserDataHandler>.Instance.GameUserData.cup;
			LeagueRankData nowData = DataHandler<LeagueRankDataHandler>.Instance.GetLeagueRankData (cup);

			int resultCup = DataHandler<BattleDataHandler>.Instance.ResultCup;

			// The cup count before the last result is the current count minus ResultCup, floored
			// at zero. For example, 420 cups with a ResultCup of 30 gives 390, and a ResultCup of
			// 500 gives 0. If the rank for 390 has a lower id than the rank for 420, the rank-up
			// plays.
			if (resultCup != 0) {
				cup = cup - resultCup;
				if (cup < 0) {
					cup = 0;
				}
			}

			LeagueRankData oldData = DataHandler<LeagueRankDataHandler>.Instance.GetLeagueRankData (cup);

			_playUpAnimation = nowData.LeagueRankId > oldData.LeagueRankId;

			var cupNode = (leagueRankNode.cupNode as CommonUI.CupNode);

			// Both branches show the current cup count; only the icon differs. The old rank's icon
			// waits for the animation, otherwise the current rank's icon is shown.
			if( _playUpAnimation ) {
				cupNode.countLabel.text = ObjectConvert.toString(DataHandler<UserDataHandler>.Instance.GameUserData.cup);
				leagueRankNode.leagueRankBtn.rankIconNode.icon = oldData.ResourceUrl;
			} else {
				cupNode.countLabel.text = ObjectConvert.toString(DataHandler<UserDataHandler>.Instance.GameUserData.cup);
				leagueRankNode.leagueRankBtn.rankIconNode.icon = nowData.ResourceUrl;
			}

			UpdateTime ();
		}

		private void UpdateTime(object param = null)
		{
			// Seconds left until the league's FinalTime, measured by NTP time. Above 86400 (one
			// day), for example 90000, the label uses the day-based format. At or below one day it
			// uses hours, minutes and seconds, and zero or less shows "00:00:00".
			int time = DataHandler<LeagueRankDataHandler>.Instance.FinalTime - NTPManger.Instance.time;

			if (time <= 0) {
				leagueRankNode.timeIconNode.timeLabel.text = "00:00:00";
			} else if (time > 86400) {
				leagueRankNode.timeIconNode.timeLabel.text = Common.RemainingTimeWDH(time, 3);
			} else {
				leagueRankNode.timeIconNode.timeLabel.text = Common.RemainingTimeHMS(time, 3);
			}
		}

		private void ListItemRenderer(int index, GObject obj)
		{
			var node = (obj as SlotCellNode);

			// Gives each cell the slot at the same index in the list cached by Reload.
			node.SlotData = ListConvert.objectValue<ChestSlotData> (_slotDatas, index);
		}

		public SlotCellNode GetSlotCellNode (int index)
		{
			// Returns null when the child at that index is not a SlotCellNode.
			return chestSlotList.GetChildAt (index) as SlotCellNode;
		}

		public static ArenaNode CreateInstance()
		{
			return (ArenaNode)UIPackage.CreateObject("BattlePrepareUI", "ArenaNode");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			// Children 0 to 10 and transition 0 are bound by position and must follow the package
			// layout.
			loading = (LoadingNode)GetChildAt(0);
			popupTitle = (GLabel)GetChildAt(1);
			dollarNode = (GButton)GetChildAt(2);
			closeButton = (GButton)GetChildAt(3);
			chestSlotList = (GList)GetChildAt(4);
			bountyButton = (BountyButton)GetChildAt(5);
			leagueRankNode = (LeagueRankNode)GetChildAt(6);
			battleButton = (GButton)GetChildAt(7);
            battleButtonGuideNode = (GGraph)GetChildAt(8);
            leagueButton = (LeagueButton)GetChildAt(9);
			leagueRankUpNode = (LeagueRankUpNode)GetChildAt(10);
			animation = GetTransitionAt (0);
		}
	}
}
