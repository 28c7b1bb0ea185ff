using System;
using System.Collections.Generic;
using CommonUI;
using FairyGUI;
using GameLib.MVC.Handler;
using GameLib.NotificationCenter;
using GameHTTP;

/// <summary>
/// Shows the popup windows on the UI root, tells which one is on top, turns server error codes
/// into alerts, and keeps the queue of popups (PopupNodeOption bits) that open one after another
/// once no popup is shown. Scenes are not built: each Reload*Scene method does the scene's part, what
/// leaves the stage and what the next scene holds.
/// </summary>
public class PopupManager : SingletonData<PopupManager>
{
	public const string PopupWindowOnShowNotification = NotificationDefine.PopupWindowOnShowNotification;

	public const string PopupWindowOnHideNotification = NotificationDefine.PopupWindowOnHideNotification;

	/// <summary>
	/// The window class that each queued option opens. An option whose window the game lacks is
	/// dropped from the queue.
	/// </summary>
	private static readonly Dictionary<PopupNodeOption, Type> _popupOptionWindows = new Dictionary<PopupNodeOption, Type>
	{
		{ PopupNodeOption.LeagueRankRewardNode, typeof(LeagueRankRewardWindow) },
		{ PopupNodeOption.LeagueRankFriendNode, typeof(LeagueRankFriendWindow) },
		{ PopupNodeOption.BoostNode, typeof(BoostNodeWindow) },
		{ PopupNodeOption.MantoUnlockReward, typeof(MantoRewardWindow) },
		{ PopupNodeOption.FriendRequest, typeof(FriendRequestWindow) },
	};

	private int _popupOptions;

	public bool HasToPopupCowboyHirePackWindow { get; set; }

	public bool HadPopupCowboyHirePackWindow { get; set; }

	protected override void OnInit()
	{
		// Each closed popup lets the next queued one open, unless it is an alert that asks not to.
		NotificationCenter.Default.Register(PopupWindowOnHideNotification, this, msg =>
		{
			SimpleAlertWindow alertWindow = msg.Source as SimpleAlertWindow;
			if (alertWindow == null || alertWindow.CheckPopup)
			{
				TriggerPopupOption(false);
			}
		});
	}

	public void ShowWindow(IPopupWindow window)
	{
		GRoot.inst.ShowWindow((Window)window);
	}

	public void ShowWindow<TWindow>() where TWindow : IPopupWindow, new()
	{
		ShowWindow(new TWindow());
	}

	/// <summary>
	/// The uppermost popup window on the UI root, or null.
	/// </summary>
	public IPopupWindow GetTopWindow()
	{
		GRoot root = GRoot.inst;
		for (int i = root.numChildren - 1; i >= 0; i--)
		{
			IPopupWindow window = root.GetChildAt(i) as IPopupWindow;
			if (window != null)
			{
				return window;
			}
		}
		return null;
	}

	public bool CheckTopWindow(string resourceName)
	{
		IPopupWindow window = GetTopWindow();
		return window != null && window.ResourceName == resourceName;
	}

	public void AddPopupOption(PopupNodeOption option)
	{
		_popupOptions |= (int)option;
	}

	/// <summary>
	/// Opens the window of the lowest queued option. Unless force is set it waits while a popup
	/// is shown.
	/// </summary>
	public void TriggerPopupOption(bool force)
	{
		if (!force && GetTopWindow() != null)
		{
			return;
		}
		while (_popupOptions != 0)
		{
			PopupNodeOption option = (PopupNodeOption)(_popupOptions & -_popupOptions);
			_popupOptions &= ~(int)option;
			Type windowType;
			if (_popupOptionWindows.TryGetValue(option, out windowType))
			{
				ShowWindow((IPopupWindow)Activator.CreateInstance(windowType));
				return;
			}
		}
	}

	/// <summary>
	/// The loading scene: everything on the stage goes, the socket connects anew, which logs in,
	/// and the login's user data brings the main screen.
	/// </summary>
	public void ReloadLoadingScene()
	{
		GRoot.inst.RemoveChildren(0, -1, true);
		NotificationCenter.Default.Register(UserDataHandler.DataReload, this, msg =>
		{
			NotificationCenter.Default.RemoveRegister(UserDataHandler.DataReload, this);
			// The login hands its tables out one by one, the user's first: the screen waits for the rest.
			Timers.inst.CallLater(param => ReloadTransitionScene(SceneName.Education));
		});
		WebSocketManager.Instance.Clean();
		WebSocketManager.Instance.Connect();
	}

	/// <summary>
	/// The way to the next scene: the stage is cleared and the scene's screen is shown, the main
	/// screen for Education, whose guides then check whether theirs may start; for Battle the
	/// battle's screen with the pre-fight card of each team (its fight is not in the slice).
	/// </summary>
	public void ReloadTransitionScene(SceneName sceneName)
	{
		GRoot.inst.RemoveChildren(0, -1, true);
		if (sceneName == SceneName.Education)
		{
			GRoot.inst.AddChild(EducationUI.EducationNode.CreateInstance());
			NotificationCenter.Default.Post(GlobalController.BackHomeGuideCheckNotification);
		}
		else if (sceneName == SceneName.Battle)
		{
			UIPackage.AddPackage("Battle");
			UIPackage.AddPackage("TransitionUI");
			GRoot.inst.AddChild(new Battle.BattleNode());
		}
	}

	/// <summary>
	/// An alert with the text of the error code (key "ServerErrorKey" + code); no error shows
	/// nothing. With a cost id it names each object of the cost the player lacks and how many, and
	/// its ok retries once the player holds the cost.
	/// </summary>
	public static void ProcessErrorCode(ServerErrorCode errorCode, int costId = 0, AlertWindowOkEvent retryEvent = null)
	{
		if (errorCode == ServerErrorCode.NO_ERROR)
		{
			return;
		}
		ObjectDataHandler objects = ConfigHandler<ObjectDataHandler>.Instance;
		List<ObjectKeyCount> lackList = costId == 0 ? new List<ObjectKeyCount>() : objects.GetLackCountList(costId, true);
		ShowLackAlert(errorCode, lackList, () => costId != 0 && objects.CheckEnough(costId) == ServerErrorCode.NO_ERROR, retryEvent);
	}

	/// <summary>
	/// The alert of a resource shortage that needs count of the resource the code names: it names
	/// the resource and how many the player lacks, and its ok retries once the player holds count.
	/// </summary>
	public static void ProcessErrorCodeForLackCount(ServerErrorCode errorCode, long count, AlertWindowOkEvent retryEvent = null)
	{
		ObjectDataHandler objects = ConfigHandler<ObjectDataHandler>.Instance;
		foreach (string key in new[] { ResourceType.gold, ResourceType.dollar, ResourceType.exp })
		{
			List<ObjectKeyCount> cost = new List<ObjectKeyCount> { new ObjectKeyCount(key, count) };
			if (errorCode != ServerErrorCode.NO_ERROR && objects.CheckEnough(cost) == errorCode)
			{
				long lack = objects.GetLackCount(cost[0]);
				ShowLackAlert(errorCode, new List<ObjectKeyCount> { new ObjectKeyCount(key, lack) }, () => objects.CheckEnough(cost) == ServerErrorCode.NO_ERROR, retryEvent);
				return;
			}
		}
		ProcessErrorCode(errorCode, 0, retryEvent);
	}

	private static void ShowLackAlert(ServerErrorCode errorCode, List<ObjectKeyCount> lackList, Func<bool> enough, AlertWindowOkEvent retryEvent)
	{
		string content = Common.LocalizedStringForKey(string.Format("ServerErrorKey{0}", (int)errorCode));
		foreach (ObjectKeyCount lack in lackList)
		{
			ObjectData data = ConfigHandler<ObjectDataHandler>.Instance.GetObjectConfig(lack.Key);
			content += string.Format("\n{0} x{1}", Common.LocalizedStringForKey(data == null ? lack.Key : data.Title), lack.Count);
		}
		Instance.ShowWindow(new SimpleAlertWindow(string.Empty, content, () =>
		{
			if (retryEvent != null && enough())
			{
				retryEvent();
			}
		}));
	}
}
