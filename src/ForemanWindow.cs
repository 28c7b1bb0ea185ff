/*
 * Shows the foreman panel for one MantoData, with a hire button that opens CowboyPackageWindow. A
 * red point on that button shows when any cowboy package has items or a piece can be composed.
 * Package and piece reload notifications refresh that red point. On show, a pending starter pack
 * window may open first, and the foreman hire guide check is then started when that pack window
 * hides. When the window hides after a foreman was added, the optional callbacks given to the
 * constructor run with that foreman's data.
 */
using FairyGUI;
using GameLib.NotificationCenter;
using ForemanUI;
using ButtonUI;
using GameLib.MVC.Handler;

public class ForemanWindow : PopupWindow<ForemanNode>
{
	private BaseUISource _uiSource;
	private MantoData _mantoData;
	private OrangeButton9 _hireBtn;
	private MinerAppearanceDelegate _minerAppearanceEvent;
	private MantoIdleGoldAniDelegate _mantoIdleGoldAniEvent;

	/// <summary>
	/// Both callbacks are optional. When either is null, OnHide simply skips it.
	/// </summary>
	public ForemanWindow(MantoData mantoData, MinerAppearanceDelegate minerAppearanceEvent = null, MantoIdleGoldAniDelegate mantoIdleGoldAniEvent = null) : base()
	{
		_uiSource = new BaseUISource(true, new string[]{
				"ForemanUI"
			});
		AddUISource(_uiSource);
		PackageName = "ForemanUI";
		ResourceName = "ForemanNode";
		_mantoData = mantoData;

		_minerAppearanceEvent = minerAppearanceEvent;
		_mantoIdleGoldAniEvent = mantoIdleGoldAniEvent;
	}

	public override void Dispose()
	{
		// Stops the guide polling timer that CheckTriggerGuide may have started, so it no longer
		// fires once the window is gone.
		Timers.inst.Remove(triggerGuide);

		NotificationCenter.Default.RemoveRegister(CowboyPackageDataHandler.DataReload, this);
		NotificationCenter.Default.RemoveRegister(CowboyPieceDataHandler.DataReload, this);
		NotificationCenter.Default.RemoveRegister(NotificationDefine.PopupWindowOnHideNotification, this);

		_uiSource.RemovePackage();
		base.Dispose();
	}

	protected override void OnHide()
	{
		base.OnHide();

		ForemanData foremanData = _mainNode.currentNode.foremanData;
		//hire new forman ani
		if (foremanData != null && _mainNode.currentNode.isAddForeman)
		{
			if (_minerAppearanceEvent != null)
			{
				// Each callback is cleared after it runs, so a later hide does not run it a second
				// time for the same foreman.
				_minerAppearanceEvent(foremanData);
				_minerAppearanceEvent = null;
			}

			if (_mantoIdleGoldAniEvent != null)
			{
				_mantoIdleGoldAniEvent(foremanData);
				_mantoIdleGoldAniEvent = null;
			}
		}
	}

	protected override void OnInit()
	{
		base.OnInit();

		CanAppQuit = true;
		ProhibitAppQuit = true;
		_mainNode.MantoData = _mantoData;
		_hireBtn = _mainNode.hireButton as OrangeButton9;
		// The hire button is only visible once the "cowboy" system is unlocked. The button still
		// gets its click handler and red point state either way.
		_hireBtn.visible = DataHandler<UnlockSystemDataHandler>.Instance.isSystemUnlocked("cowboy");
		_hireBtn.onClick.Add(GoToCowboyPackageWindowEvent);

		var config = DataHandler<MantoDataHandler>.Instance.GetCacheConfig(_mantoData.id);
		// needForemanGrade is read but not used further in this method.
		int needForemanGrade = config.NeedForemanGrade;
		reloadHireBtnStatus();

		NotificationCenter.Default.Register(CowboyPackageDataHandler.DataReload, this, (msg) =>
		{
			reloadHireBtnStatus();
		});

		NotificationCenter.Default.Register(CowboyPieceDataHandler.DataReload, this, (msg) =>
		{
			reloadHireBtnStatus();
		});

		// Waits for the starter pack window opened in OnShown to hide, and only then starts the
		// guide check.
		NotificationCenter.Default.Register(NotificationDefine.PopupWindowOnHideNotification, this, (msg) =>
		{
			string windowName = msg.UserInfo.toString();
			if (windowName == "EventPackNode")
			{
				CheckTriggerGuide();
			}
		});
	}

	protected override void OnShown()
	{
		//如果有当登陆弹窗优先弹新手礼包窗口,后续弹出怀特的窗口
		if (SingletonData<PopupManager>.Instance.HasToPopupCowboyHirePackWindow)
		{
			base.OnShown();

			// Clearing the flag makes this starter pack step run only once, even if the window is
			// shown again.
			SingletonData<PopupManager>.Instance.HasToPopupCowboyHirePackWindow = false;
			var starterPack = DataHandler<GiftPackDataHandler>.Instance.GetStarterPack();
			// The pack is skipped when already bought up to its limit or while another guide is
			// running; the hire guide check then runs at once.
			if (!starterPack.isNull() && starterPack.BuyCount < starterPack.Config.BuyLimit && !DataHandler<GuideDataHandler>.Instance.IsGuiding)
			{
				EventPackWindow starterPackWindow = new EventPackWindow(0);
				SingletonData<PopupManager>.Instance.ShowWindow(starterPackWindow);
				SingletonData<PopupManager>.Instance.HadPopupCowboyHirePackWindow = true;
			}
			else
			{
				CheckTriggerGuide();
			}
		}
		else
		{
			base.OnShown();
			CheckTriggerGuide();
		}
	}

	/// <summary>
	/// Polls the guide only when there is no current foreman, the foreman list is empty, and guide
	/// 52 is not yet complete.
	/// </summary>
	private void CheckTriggerGuide()
	{
		if (_mainNode.currentNode.foremanData != null || _mainNode.getForemanDatas().Count != 0)
		{
			return;
		}
		if (DataHandler<GuideDataHandler>.Instance.GetGuideComplete(52))
		{
			return;
		}
		// Calls triggerGuide every second until the timer is removed, either by triggerGuide
		// itself or in Dispose.
		Timers.inst.Add(1, -1, triggerGuide);
	}

	private void triggerGuide(object param = null)
	{
		NotificationCenter.Default.Post("GuideStepCheckForemanWindowHireNotification");
		// The guide check is posted on every tick, and the timer stops once guide 52 reports
		// complete.
		if (DataHandler<GuideDataHandler>.Instance.GetGuideComplete(52))
		{
			Timers.inst.Remove(triggerGuide);
		}
	}

	private void GoToCowboyPackageWindowEvent()
	{
		SingletonData<PopupManager>.Instance.ShowWindow<CowboyPackageWindow>();
	}

	private void reloadHireBtnStatus()
	{
		bool showRedPoint = false;
		var data = DataHandler<CowboyPackageDataHandler>.Instance.cowboyPackageDatas;
		// Any package entry with a non-empty collection is enough to show the red point, so the
		// loop stops at the first one found.
		foreach (var item in data)
		{
			if (item.Value.Count > 0)
			{
				showRedPoint = true;
				break;
			}
		}
		if (!showRedPoint)
		{
			// The piece check is only asked when no package qualified.
			showRedPoint = DataHandler<CowboyPieceDataHandler>.Instance.hadCanComposePiece();
		}
		_hireBtn.redPoint.visible = showRedPoint;
	}

}
