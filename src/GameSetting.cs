/*
 * Runs once before the first scene loads and prepares global state in sequence: server URLs, user
 * data, GlobalController, sounds, DOTween and log levels, FairyGUI defaults, common packages and
 * the UI binders. It then subscribes WebSocketManager events to static handlers. Those handlers
 * supply the user id, log in again when a token is requested, and forward incoming messages to
 * MessageDataHandler. Errors, new versions, maintenance, failed connections and forced logouts
 * become alert windows, and most of those alerts end by reloading the loading scene.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using FairyGUI;

using GameHTTP;

public static class GameSetting
{
	/// <summary>
	/// Unity invokes this automatically through the attribute, so there is no explicit caller.
	/// </summary>
	[RuntimeInitializeOnLoadMethod(RuntimeInitializeLoadType.BeforeSceneLoad)]
	private static void OnBeforeSceneLoadRuntimeMethod()
	{
		Common.PropertyTestLog("Profile Before first scene loaded ");

		CommonConfig.InitServerUrl();

		DataHandler<UserDataHandler>.Instance.ReloadUserData();

		// Reading Instance here brings the controller into existence before AddCommonPackage uses
		// it further down.
		GlobalController gc = GlobalController.Instance;
		Debug.LogFormat("GlobalController instance {0}", gc.GetInstanceID());
		Common.PropertyTestLog("Profile GlobalController inited ");

		GameSoundManager.startConfigAll();

		Common.PropertyTestLog("Profile GameSoundManager inited ");

		Common.Log(string.Format("Application.version {0}", Application.version));

		// In production, DOTween starts with recycling and safe mode on and logs errors only.
		// Unity drops plain Log messages but keeps warnings and errors, and BestHTTP logging is
		// turned off.
		if (CommonConfig.IsProduction())
		{
			DOTween.Init(true, true, LogBehaviour.ErrorsOnly).SetCapacity(12000, 800);
			Debug.logger.logEnabled = true;
			Debug.logger.filterLogType = LogType.Warning;
			BestHTTP.HTTPManager.Logger.Level = BestHTTP.Logger.Loglevels.None;
		}
		else
		{
		    // Outside production, all HTTP logging is on and DOTween runs without safe mode and
		    // with verbose logs, so tween problems surface.
		    BestHTTP.HTTPManager.Logger.Level = BestHTTP.Logger.Loglevels.All;

            //设置dotween的debug模式
            DOTween.Init(true, false, LogBehaviour.Verbose).SetCapacity(12000, 800);
		    Debug.logger.logEnabled = true;
		}

		Common.PropertyTestLog("Profile DOTween inited ");

		UIConfig.defaultFont = "res/Fonts/TROIKA";
		UIConfig.modalLayerColor = new Color(0.0f, 0.0f, 0.0f, 1.0f);
		UIConfig.touchScrollSensitivity = 80;
		// The button sound is loaded after startConfigAll has configured the sound manager.
		UIConfig.buttonSound = GameSoundManager.loadButtonSFX();

		Common.PropertyTestLog("Profile UIConfig inited ");

		gc.AddCommonPackage();
		gc.AddCommonSkeletonDataAsset();

		Common.PropertyTestLog("Profile GlobalController AddCommonPackage ");

		// Each FairyGUI binder ties a package's components to their C# classes, so casts in
		// CreateInstance methods get the bound type.
		CommonUI.CommonUIBinder.BindAll();
		Battle.BattleBinder.BindAll();
		BattlePrepareUI.BattlePrepareUIBinder.BindAll();
		ButtonUI.ButtonUIBinder.BindAll();
        LoadingUI.LoadingUIBinder.BindAll();
		EducationUI.EducationUIBinder.BindAll();
		ForemanUI.ForemanUIBinder.BindAll();
		BackpackUI.BackpackUIBinder.BindAll();
		BattleOverUI.BattleOverUIBinder.BindAll();
		OfflineRewardUI.OfflineRewardUIBinder.BindAll();
		TestUI.TestUIBinder.BindAll();
		TransitionUI.TransitionUIBinder.BindAll();
		CowboyPackUI.CowboyPackUIBinder.BindAll();
		EmailUI.EmailUIBinder.BindAll();
		BoostUI.BoostUIBinder.BindAll();
		MantoRewardUI.MantoRewardUIBinder.BindAll();
		FeedbackUI.FeedbackUIBinder.BindAll();
		ShopUI.ShopUIBinder.BindAll();
		FriendInviteUI.FriendInviteUIBinder.BindAll();
		GameCreditsUI.GameCreditsUIBinder.BindAll();
		FAQUI.FAQUIBinder.BindAll();
		LeagueRankUI.LeagueRankUIBinder.BindAll();
		TradeUI.TradeUIBinder.BindAll();
		FreeRewardsUI.FreeRewardsUIBinder.BindAll();
		DailyUI.DailyUIBinder.BindAll();
		InviteRewardUI.InviteRewardUIBinder.BindAll();
		ShareUI.ShareUIBinder.BindAll();
		OrderChestUI.OrderChestUIBinder.BindAll();
		GetCowboyUI.GetCowboyUIBinder.BindAll();
		UsingCardUI.UsingCardUIBinder.BindAll();

		Common.PropertyTestLog("Profile FairyGUI Binder ");

		WebSocketManager webSocketManager = WebSocketManager.Instance;
		// The user id is read from UserDataHandler each time the socket asks for it, not captured
		// once.
		webSocketManager.GetUserIdEvent += () =>
		{
			return DataHandler<UserDataHandler>.Instance.GameUserData.userId;
		};
		webSocketManager.GetTokenEvent += () =>
		{
			WebSocketGetToken();
		};
		webSocketManager.ResponseErrorEvent += (title, errorCode, popupType, useFloatConfirm, action) =>
		{
			WebSocketResponseError(title, errorCode, popupType, useFloatConfirm, action);
		};
		webSocketManager.NewAppVersionEvent += () =>
		{
			WebSocketNewAppVersion();
		};
		webSocketManager.MaintanceEvent += (restoreTime) =>
		{
			WebSocketMaintance(restoreTime);
		};
		// Connection failure and forced logout both go through WebSocketHandleError and differ
		// only in the message.
		webSocketManager.ConnectFailEvent += () =>
		{
			WebSocketHandleError(Common.LocalizedStringForKey("Plase try later and reload"));
		};
		webSocketManager.ForceOfflineEvent += () =>
		{
			WebSocketHandleError(Common.LocalizedStringForKey("Accout login through other device"));
		};
		webSocketManager.DispatchMessageEvent += (message) =>
        {
            DataHandler<MessageDataHandler>.Instance.ReceiveMessage(message);
        };
    }

	private static void WebSocketGetToken()
	{
		int userId = DataHandler<UserDataHandler>.Instance.GameUserData.userId;
		// A userId of 0 means there is no user yet, so no login request is sent.
		if (userId == 0)
		{
			return;
		}
		DataHandler<UserDataHandler>.Instance.WebLogin(new Dictionary<string, object>
		{
			{"userId", userId}
		}, false);
	}
	private static void WebSocketResponseError(string title, ServerErrorCode errorCode, ErrorPopupType popupType, bool useFloatConfirm, OnRestart action)
	{
		// The message key is built from the numeric code; for example, code 1003 looks up
		// "ServerErrorKey1003".
		string content = Common.LocalizedStringForKey(string.Format("ServerErrorKey{0}", (int)errorCode));
		CommonUI.AlertWindowOkEvent confirmHandler = null;
		bool checkPopup = true;
		// Only Confirm, Restart and Reload set a handler; any other popup type leaves it null and
		// shows nothing.
		switch(popupType)
		{
		case ErrorPopupType.Confirm:
			confirmHandler = () =>
			{
			};
			break;
		case ErrorPopupType.Restart:
			confirmHandler = () =>
			{
				action(errorCode);
			};
			// Restart and Reload alerts turn CheckPopup off, while Confirm keeps it on.
			checkPopup = false;
			break;
		case ErrorPopupType.Reload:
			confirmHandler = () =>
			{
				PopupManager.Instance.ReloadLoadingScene();
			};
			checkPopup = false;
			content = Common.LocalizedStringForKey("Plase try later and reload");
			break;
		default:
			break;
		}
		if(confirmHandler != null)
		{
			// For positive codes, confirmHandler and checkPopup go unused. The player sees a float
			// animation or a plain alert with no confirm action, so Restart does not call action
			// there.
			if(errorCode > 0)
			{
				if(useFloatConfirm)
				{
					EducationUI.EducationNode eduNode = EducationUI.EducationNode.educationNode;
					if(eduNode == null)
					{
						// Without an education node, the floating confirmation is dropped
						// silently.
						return;
					}
					eduNode.PlayConfirmAni(content, eduNode.actualHeight / 2.0f);
				}
				else
				{
					var alertWindow = new CommonUI.SimpleAlertWindow(title, content, null);
					PopupManager.Instance.ShowWindow(alertWindow);
				}
			}
			else
			{
				// For zero or negative codes, the alert carries the chosen handler, so confirming
				// restarts, reloads or just closes.
				var alertWindow = new CommonUI.SimpleAlertWindow(title, content, confirmHandler);
				alertWindow.CheckPopup = checkPopup;
				PopupManager.Instance.ShowWindow(alertWindow);
			}
		}
	}
	private static void WebSocketNewAppVersion()
	{
		var alertWindow = new CommonUI.SimpleAlertWindow(Common.LocalizedStringForKey("New version coming!"), Common.LocalizedStringForKey("New version released! Explore more function!"), () =>
		{
			Application.OpenURL(CommonConfig.GetAppUrl());
			PopupManager.Instance.ReloadLoadingScene();
		});
		alertWindow.CheckPopup = false;
		PopupManager.Instance.ShowWindow(alertWindow);
		alertWindow.ConfirmButton.title = Common.LocalizedStringForKey("UpdateTitle");
	}
	private static void WebSocketHandleError(string content)
	{
		// The socket is cleaned before the alert appears, and the only way forward is reloading
		// the loading scene.
		WebSocketManager.Instance.Clean();
		var alertWindow = new CommonUI.SimpleAlertWindow(string.Empty, content, () =>
		{
			PopupManager.Instance.ReloadLoadingScene();
		});
		alertWindow.CheckPopup = false;
		PopupManager.Instance.ShowWindow(alertWindow);
		alertWindow.ConfirmButton.title = Common.LocalizedStringForKey("OkTitle");
	}
	private static void WebSocketMaintance(int restoreTime)
	{
		// The remaining time is restoreTime minus the NTP time, clamped at zero. For example, 1000
		// − 1300 gives 0, not a negative duration.
		string timeString = DateTimeFormatter.Default.GetFormatString(Mathf.Max(0, restoreTime - NTPManger.Instance.time));
		var alertWindow = new CommonUI.SimpleAlertWindow(
			Common.LocalizedStringForKey("System maintaining"),
			string.Format(Common.LocalizedStringForKey("The system is under maintenance. Please re-load after {0}"), timeString),
			() =>
			{
				PopupManager.Instance.ReloadLoadingScene();
			});
		alertWindow.CheckPopup = false;
		PopupManager.Instance.ShowWindow(alertWindow);
		alertWindow.ConfirmButton.title = Common.LocalizedStringForKey("OkTitle");
	}
}
