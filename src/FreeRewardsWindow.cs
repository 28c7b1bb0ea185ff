/*
 * Runs the free rewards popup, where watching ads earns one small prize per ad and the big prize
 * once the ad count reaches the limit. Reload reads the watch count and either shows the next
 * small prize or, after the limit, a countdown to NTPManger's zero timestamp. A click either asks
 * the server for the reward directly, for VIP users who may skip ads, or plays a video ad. When no
 * ad is ready, it requests one and waits in a "loading" state. Ad and reward notifications feed
 * back into Reload, and the reward result also plays the collect animation from the prize
 * positions stored in OnInit.
 */
using FairyGUI;
using GameLib.NotificationCenter;
using CommonUI;
using ButtonUI;
using DG.Tweening;
using UnityEngine;
using Spine.Unity;

public class FreeRewardsWindow : PopupWindow<FreeRewardsUI.FreeRewardsNode>
{
	/// <summary>
	/// The normal and cowboyPackage constants are controller indices for bigPrizeType.
	/// cowboyPackage shows the big prize as a package star range instead of an icon with a count.
	/// </summary>
	private const int normal = 0;
	private const int cowboyPackage = 1;
	private BaseUISource _uiSource;
	private AdModuleConfig _adConfigData;
	private AdBtn _adBtn;
	private int _zeroTime;
	/// <summary>
	/// Root-space points at the top centre of each prize icon, computed once in OnInit. They are
	/// used as the start points of the collect animations.
	/// </summary>
	private Vector2 _bigPrizePos;
	private Vector2 _littlePrizePos;
	private SkeletonAnimation _bgSa;
	private ObjectData _bigPrizeConfigData;
	private ObjectData _littlePrizeConfigData;
	/// <summary>
	/// Formats the cooldown seconds into the localized "refresh in {0}" text. It is created in
	/// OnInit and disposed in Dispose.
	/// </summary>
	private DateTimeFormatter _dateTimeFormatter;

	public FreeRewardsWindow() : base()
	{
		_uiSource = new BaseUISource(true, new string[]{
                "FreeRewardsUI"
        });
		AddUISource(_uiSource);
		PackageName = "FreeRewardsUI";
		ResourceName = "FreeRewardsNode";
	}

	public override void Dispose()
	{
		// Removes the cooldown timer and all five notification handlers registered in OnInit
		// before the package and formatter are released.
		Timers.inst.Remove(RefreshCooldownTime);

		NotificationCenter.Default.RemoveRegister(AdsManager.RequestAdResult, this);
		NotificationCenter.Default.RemoveRegister(AdsManager.PlayAdResult, this);
		NotificationCenter.Default.RemoveRegister("PlayAdOut", this);
		NotificationCenter.Default.RemoveRegister(AdModuleDataHandler.GetTradeAdRewardsResult, this);
		NotificationCenter.Default.RemoveRegister(AdModuleDataHandler.DataReload, this);

		_uiSource.RemovePackage();
		_dateTimeFormatter.Dispose();
		_dateTimeFormatter = null;
		base.Dispose();
	}

	protected override void OnInit()
	{
		base.OnInit();

		CanAppQuit = true;
		ProhibitAppQuit = true;

		_dateTimeFormatter = DateTimeFormatter.CreateFormatter(DateTimeFormatMaxUnit.Auto, DateTimeFormatType.Normal, 2);
		_dateTimeFormatter.FormatString = Common.LocalizedStringForKey("refresh in {0}");

		_bgSa = SkeletonAnimation_Init.getSkeletonAnimationGGraph("eft_ui_249", 2f, mainNode.bgGraph);
		_bgSa.setAnimationForTrack(0, "ui1", true);

		_adConfigData = DataHandler<AdModuleDataHandler>.Instance.AdModuleConfig;
		_adBtn = mainNode.adBtn as AdBtn;
		_adBtn.onClick.Add(getRewardEvent);

		// The big prize is the first reward of LastRewardId, and it stays fixed for the life of
		// the window.
		int rewardId = _adConfigData.LastRewardId;
		ObjectKeyCount firstKeyCount = ConfigHandler<RewardDataHandler>.Instance.GetFirstReward(rewardId);
		_bigPrizeConfigData = ConfigHandler<ObjectDataHandler>.Instance.GetObjectConfig(firstKeyCount.Key);
		_mainNode.bigPrizeIcon.icon = _bigPrizeConfigData.Url;
		//团队奖励可能变成工作服碎片奖,所以是package奖励要显示成碎片
		_mainNode.speedUpPropsNode.visible = false;
		if (_bigPrizeConfigData.Type == "cowboyPackage")
		{
			_mainNode.bigPrizeType.selectedIndex = cowboyPackage;
			CommonUI.PackageStarRangeNode packageStarRangeNode = _mainNode.packStarNode as CommonUI.PackageStarRangeNode;
			// For package prizes the star range page is named by the object's key, and no count
			// label is written.
			packageStarRangeNode.status.selectedPage = firstKeyCount.Key;
		}
		else if (_bigPrizeConfigData.Type == "speedUpProps")
		{
			// Speed-up props are drawn by their own node, so the plain icon is cleared to avoid
			// showing the prize twice.
			_mainNode.bigPrizeIcon.icon = null;
			_mainNode.speedUpPropsNode.visible = true;
			CommonUI.SpeedUpPropsIconNode node = _mainNode.speedUpPropsNode as CommonUI.SpeedUpPropsIconNode;
			node.Config = _bigPrizeConfigData;
			_mainNode.bigPrizeType.selectedIndex = normal;
			_mainNode.bigPrizeCount.text = string.Format("x{0}", firstKeyCount.Count.toMPString());
		}
		else
		{
			_mainNode.bigPrizeType.selectedIndex = normal;
			_mainNode.bigPrizeCount.text = string.Format("x{0}", firstKeyCount.Count.toMPString());
		}
		_mainNode.bigPrizeIcon.onClick.Add(checkBigInfoEvent);
		_mainNode.littlePrizeIcon.onClick.Add(checkSmallInfoEvent);

		mainNode.littleTipsLabel.text = Common.LocalizedStringForKey("watch a video to get");

		//滚动
		mainNode.alertTra.Play();

		_bigPrizePos = LocalToRoot(new Vector2(mainNode.bigPrizeIcon.x + mainNode.bigPrizeIcon.width / 2, mainNode.bigPrizeIcon.y), root);
		_littlePrizePos = LocalToRoot(new Vector2(mainNode.littlePrizeIcon.x + mainNode.littlePrizeIcon.width / 2, mainNode.littlePrizeIcon.y), root);

		// Reload runs before the handlers are registered, so the first state comes straight from
		// the data handler.
		Reload();

		NotificationCenter.Default.Register(AdsManager.RequestAdResult, this, (msg) =>
		{
			// Only acts when getRewardEvent left the button in "loading" while waiting for an ad.
			// If an ad has now arrived, the click is replayed. Otherwise the button is grayed and
			// made untouchable, which also makes later getRewardEvent calls return early.
			if (_adBtn.status.selectedPage == "loading")
			{
				if (SingletonData<AdsManager>.Instance.HasVideoAd)
				{
					getRewardEvent();
				}
				else
				{
					_adBtn.touchable = false;
					_adBtn.grayed = true;
					mainNode.touchable = true;
				}
				_adBtn.status.selectedPage = "normal";
			}
			Reload();
		});
		NotificationCenter.Default.Register(AdsManager.PlayAdResult, this, (msg) =>
		{
			// The ad result carries a bool, and only a finished ad leads to the reward request on
			// the server.
			var success = msg.UserInfo.toBool();
			if (success)
			{
				WebGetTradeAdRewards();
			}
			Reload();
		});

		NotificationCenter.Default.Register("PlayAdOut", this, (msg) =>
		{
			Reload();
		});

		NotificationCenter.Default.Register(AdModuleDataHandler.GetTradeAdRewardsResult, this, (msg) =>
		{
			// Plays the collect animation first, using the updated watch count, and then gives
			// touch back that a playing ad had taken away.
			playGetRewardAni();
			mainNode.touchable = true;
			Reload();
		});

		NotificationCenter.Default.Register(AdModuleDataHandler.DataReload, this, (msg) =>
		{
			Reload();
		});
	}

	protected override void DoHideAnimation()
	{
		base.DoHideAnimation();
		mainNode.bgGraph.runAlphaAction(0f, 0.125f);
	}

	private void Reload()
	{
		// Touch is restored on every reload, which also releases the lock set while an ad plays.
		mainNode.touchable = true;
		int watchCount = DataHandler<AdModuleDataHandler>.Instance.TradeAdRewardsWatchCount;
		int limitCount = _adConfigData.AdRewardsLimitCount;
		// The limit appears twice in the text, once in the sentence and once as the total. With a
		// limit of 5 and 2 ads watched, the text reads "Watch 5 ads ... (2/5)".
		mainNode.bigTipsLabel.text = string.Format(Common.LocalizedStringForKey("Watch {0} ads, win big prizes!({1}/{2})"),
			_adConfigData.AdRewardsLimitCount, watchCount, _adConfigData.AdRewardsLimitCount);
		bool hadPrivilege = DataHandler<VipDataHandler>.Instance.GetVipScoreData().getPrivilege(1);
		if (limitCount > watchCount)
		{
			mainNode.status.selectedPage = "getable";
			// VIP users who may skip ads see the "vip" page with their used and total skips, for
			// example "skip ads (1/3)".
			if (hadPrivilege && DataHandler<AdModuleDataHandler>.Instance.vipCanSkipAd)
			{
				_adBtn.status.selectedPage = "vip";
				int skipLiimit = DataHandler<AdModuleDataHandler>.Instance.VipSkipLimitCount;
				int skiped = DataHandler<AdModuleDataHandler>.Instance.VipAlreadySkipAdTotalCount;
				_adBtn.vipSkipDescLabel.text = string.Format(Common.LocalizedStringForKey("skip ads ({0}/{1})"), skiped, skipLiimit);
			}
			else
			{
				_adBtn.status.selectedPage = "normal";
			}
			// The watch count indexes the next reward to earn. With 2 ads watched, RewardIds[2],
			// the third entry, is shown as the little prize.
			int rewardId = _adConfigData.AdRewards.RewardIds[watchCount];
			ObjectKeyCount firstKeyCount = ConfigHandler<RewardDataHandler>.Instance.GetFirstReward(rewardId);
			_littlePrizeConfigData = ConfigHandler<ObjectDataHandler>.Instance.GetObjectConfig(firstKeyCount.Key);
			mainNode.littlePrizeIcon.icon = _littlePrizeConfigData.ShowUrl;
			mainNode.littlePrizeCount.text = string.Format("x{0}", firstKeyCount.Count.toMPString());
		}
		else
		{
			// Once the limit is reached, only the countdown is shown, and the little prize data is
			// not refreshed.
			mainNode.status.selectedPage = "cooldown";

			_zeroTime = NTPManger.Instance.ZeroTimeStamp;
			// Ticks RefreshCooldownTime every second with no repeat limit, until it removes itself
			// at zero or Dispose removes it.
			Timers.inst.Add(1, 0, RefreshCooldownTime);
		}
	}

	private void getRewardEvent()
	{
		if (_adBtn.grayed)
		{
			return;
		}

		bool success = false;
		// Uses the same VIP check as Reload, so the click follows whichever button page Reload
		// chose.
		bool hadVipPrivilege = DataHandler<VipDataHandler>.Instance.GetVipScoreData().getPrivilege(1);
		if (hadVipPrivilege && DataHandler<AdModuleDataHandler>.Instance.vipCanSkipAd)
		{
			int skipLiimit = DataHandler<AdModuleDataHandler>.Instance.VipSkipLimitCount;
			int skiped = DataHandler<AdModuleDataHandler>.Instance.VipAlreadySkipAdTotalCount;
			// When exactly one skip is left, for example a limit of 3 with 2 used, a confirmation
			// alert is shown first and the reward is claimed from its callback.
			if ((skipLiimit - skiped) == 1)
			{
				SimpleAlertWindow simpleAlertWindow = new SimpleAlertWindow(string.Empty, Common.LocalizedStringForKey("vipWatchLastTimeTips"),
				                                                            () =>
				                                                            {
					WebGetTradeAdRewards();
				}
				                                                           );
				SingletonData<PopupManager>.Instance.ShowWindow(simpleAlertWindow);
			}
			else
			{
				WebGetTradeAdRewards();
			}
		}
		else
		{
			if (SingletonData<AdsManager>.Instance.HasVideoAd)
			{
				// A started ad blocks touch on the window until PlayAdResult or a later Reload
				// brings it back.
				success = SingletonData<AdsManager>.Instance.ShowVideoAd();
			}
			else
			{
				// With no ad ready, a request is scheduled with no delay and the button waits in
				// "loading" for the RequestAdResult handler.
				SingletonData<AdsManager>.Instance.ScheduleRequestVideoAd(0f);
				_adBtn.status.selectedPage = "loading";
			}
		}
		if (success)
		{
			mainNode.touchable = false;
		}
	}

	private void WebGetTradeAdRewards()
	{
		ServerErrorCode error = DataHandler<AdModuleDataHandler>.Instance.WebGetTradeAdRewards();
		// Only a failed call does something here. A successful claim is finished when
		// GetTradeAdRewardsResult is posted.
		if (error != ServerErrorCode.NO_ERROR)
		{
			PopupManager.ProcessErrorCode(error);
			return;
		}
	}

	private void playGetRewardAni()
	{
		int watchCount = DataHandler<AdModuleDataHandler>.Instance.TradeAdRewardsWatchCount;
		// The count has already gone up for the claimed reward, so valid values run from 1 to the
		// number of reward ids. Anything else skips the animation.
		if (watchCount > _adConfigData.AdRewards.RewardIds.Count || watchCount <= 0)
		{
			return;
		}
		// The reward just claimed is one slot behind the count. A watch count of 3 animates
		// RewardIds[2].
		int rewardId = _adConfigData.AdRewards.RewardIds[watchCount - 1];
		ObjectKeyCount firstKeyCount = ConfigHandler<RewardDataHandler>.Instance.GetFirstReward(rewardId);
		GlobalController.Instance.CollectObjectAnimation(firstKeyCount, _littlePrizePos, Vector2.one, true);
		// Reaching the limit also grants the big prize, so a second animation starts from the big
		// prize icon.
		if (watchCount >= _adConfigData.AdRewardsLimitCount)
		{
			rewardId = _adConfigData.LastRewardId;
			firstKeyCount = ConfigHandler<RewardDataHandler>.Instance.GetFirstReward(rewardId);
			GlobalController.Instance.CollectObjectAnimation(firstKeyCount, _bigPrizePos, Vector2.one, true);
		}
		// After a one-second delay, the boost check for "BoostAdsCount" runs.
		this.CreateSequence(UpdateType.Normal).AppendInterval(1f).OnComplete(() =>
		{
			DataHandler<BoostDataHandler>.Instance.checkShow("BoostAdsCount");
		});
	}

	private void RefreshCooldownTime(object param = null)
	{
		// This is the number of seconds left until the zero timestamp. With a zero time of 86400
		// and a current time of 86000, 400 seconds are shown.
		int leftTime = _zeroTime - NTPManger.Instance.time;
		if (leftTime <= 0)
		{
			// The timer stops at zero or below, but the label is still written for that final
			// tick.
			Timers.inst.Remove(RefreshCooldownTime);
		}
		mainNode.cooldownLabel.text = _dateTimeFormatter.GetFormatString(leftTime);
	}

	private void checkBigInfoEvent()
	{
		showCheckInfoWindow(_bigPrizeConfigData, string.Empty);
	}

	private void checkSmallInfoEvent()
	{
		showCheckInfoWindow(_littlePrizeConfigData, "FullUrl");
	}

	/// <summary>
	/// A null config does nothing. This is the case for the little prize when the window opened
	/// already in cooldown, since Reload never loaded one then.
	/// </summary>
	private void showCheckInfoWindow(ObjectData config, string type)
	{
		if (config == null)
		{
			return;
		}
		CheckInfoWindow window = new CheckInfoWindow(config, type);
		SingletonData<PopupManager>.Instance.ShowWindow(window);
	}
}
