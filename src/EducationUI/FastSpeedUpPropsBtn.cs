/*
 * One button in the speed-up props list, bound to a prop config through Reload. Reload reads the
 * cached prop data and picks one of four controller pages: locked; in use while RemainTime is not
 * negative; otherwise ready when copies remain, or cooldown. The in-use and cooldown pages each
 * run a one-second timer that refreshes their label and calls Reload once time runs out, moving
 * the button to its next state. Notifications for use results, data reloads, speed-up ends,
 * unlocks and activation also call Reload, most only for the matching prop id. Pressing the button
 * either opens a window or sends a use request, and it stays untouchable until that request's
 * result arrives.
 */
using System;
using CommonUI;
using FairyGUI;
using FairyGUI.Utils;
using GameHTTP;
using GameLib.NotificationCenter;
using Object = System.Object;

namespace EducationUI
{
	public class FastSpeedUpPropsBtn:GButton
	{
		public SpeedUpPropsConfig propsConfig;
		private SpeedUpPropsData _propsData;
		private DateTimeFormatter _dateTimeFormatter;
		private SpeedUpPropsIconNode _propsNode;

		private bool _usable;

		/// <summary>
		/// Page indices of the status controller; their order must match the pages defined in the
		/// component.
		/// </summary>
		private const int _none = 0;
		private const int _using = 1;
		private const int _cooldown = 2;
		private const int _locked = 3;

		public Controller status;
		public GLoader bg;
		public GLabel speedUpPropsNode;
		public GTextField cooldownLabel;
		public GTextField usingTimeLabel;
		public GTextField lockLabel;
		public GGraph guideTouch;
		public GTextField countLabel;
		public GMovieClip effectGa;
		public Transition usingTra;
		public Transition alertTra;
		public const string URL = "ui://i5c3g3lsfypetadit8";

		public FastSpeedUpPropsBtn()
		{
		}

		public static FastSpeedUpPropsBtn CreateInstance()
		{
			return (FastSpeedUpPropsBtn)UIPackage.CreateObject("EducationUI", "FastSpeedUpPropsBtn");
		}

		override public void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Controller 1, not 0, drives these status pages.
			status = GetControllerAt(1);
			bg = (GLoader)GetChildAt(0);
			speedUpPropsNode = (GLabel)GetChildAt(1);
			cooldownLabel = (GTextField)GetChildAt(4);
			usingTimeLabel = (GTextField)GetChildAt(5);
			lockLabel = (GTextField)GetChildAt(6);
			guideTouch = (GGraph)GetChildAt(7);
			countLabel = (GTextField)GetChildAt(8);
			effectGa = (GMovieClip)GetChildAt(9);
			usingTra = GetTransitionAt(0);
			alertTra = GetTransitionAt(1);
		}

		override public void ConstructFromResource()
		{
			base.ConstructFromResource();
			this.Awake();
		}

		override public void Dispose()
		{
			this.OnDestroy();
			base.Dispose();
		}

		private void Awake()
		{
			// The child is declared as GLabel but is used through this typed reference when Reload
			// sets the prop's object data.
			_propsNode = speedUpPropsNode as SpeedUpPropsIconNode;
			_dateTimeFormatter = DateTimeFormatter.CreateFormatter(DateTimeFormatMaxUnit.Auto, DateTimeFormatType.Normal, 2);

			onClick.Add(UseBtnEvent);

			NotificationCenter.Default.Register(SpeedUpPropsDataHandler.UseResult, this, (NotificationMessage msg) =>
			{
				// Every button receives this result; the request's speedUpPropsId picks the one
				// that sent it, which reloads and becomes touchable again after UseBtnEvent
				// disabled it.
				if(ObjectConvert.isNull(propsConfig))
					return;
				
				WebSocketRequest request = msg.Source as WebSocketRequest;
				int id = DictionaryConvert.intValue(request.Params, "speedUpPropsId");
				if (propsConfig.Id == id)
				{
					Reload(propsConfig);
					touchable = true;
				}
			});
			
			NotificationCenter.Default.Register("SpeedUpPropsDataReload", this, (NotificationMessage msg) =>
			{
				SpeedUpPropsData data = msg.UserInfo as SpeedUpPropsData;
				
				if(ObjectConvert.isNull(propsConfig) || propsConfig.Id != data.Id)
					return;

				Reload(propsConfig);
				// After the matching button reloads, the guide is told so it can continue its
				// step.
				NotificationCenter.Default.Post("GuideUseSpeedUpPropsNotification");
			});
			
			NotificationCenter.Default.Register("SpeedUpEndNotification", this, (NotificationMessage msg) =>
			{
				SpeedUpPropsData data = msg.UserInfo as SpeedUpPropsData;
				
				if(ObjectConvert.isNull(propsConfig) || propsConfig.Id != data.Id)
					return;

				Reload(propsConfig);
				NotificationCenter.Default.Post("GuideUseSpeedUpPropsNotification");
			});
			
			NotificationCenter.Default.Register(UnlockSystemDataHandler.DataReload, this, (NotificationMessage msg) =>
			{
				string type = ObjectConvert.toString(msg.Source);
				if (type == "speedupPropsItem")
				{
					Reload(propsConfig);
				}
			});
			
			NotificationCenter.Default.Register(MantoDataHandler.ActivateResult, this, (NotificationMessage msg) =>
			{
				Reload(propsConfig);
			});
		}
		
		private void OnDestroy()
		{
			Timers.inst.Remove(RefreshUsingTime);
			Timers.inst.Remove(RefreshCooldownTime);
			_dateTimeFormatter.Dispose();
			_dateTimeFormatter = null;

			NotificationCenter.Default.RemoveRegister("SpeedUpPropsDataReload",this);
			NotificationCenter.Default.RemoveRegister(SpeedUpPropsDataHandler.UseResult,this);
			NotificationCenter.Default.RemoveRegister(UnlockSystemDataHandler.DataReload,this);
			NotificationCenter.Default.RemoveRegister(MantoDataHandler.ActivateResult,this);
			NotificationCenter.Default.RemoveRegister("SpeedUpEndNotification",this);
		}

		public void Reload(SpeedUpPropsConfig config)
		{
			propsConfig = config;
			_propsData = DataHandler<SpeedUpPropsDataHandler>.Instance.GetCacheData(propsConfig.Id);

			// Both timers are removed first, so repeated Reload calls never stack a second
			// repeating timer.
			Timers.inst.Remove(RefreshUsingTime);
			Timers.inst.Remove(RefreshCooldownTime);
			
			_propsNode.Config = config.ObjectData;
			if (!_propsData.Config.isUnlocked)
			{
				status.selectedIndex = _locked;
				
				UnlockConditionConfig unlockConditionConfig = DataHandler<UnlockSystemDataHandler>.Instance.GetUnlockConditionConfig("speedupPropsItem", config.Id);

				// A required activation id takes precedence over a player level; when both are 0,
				// the label keeps its previous text.
				if (unlockConditionConfig.MantoId > 0)
				{
					string level = String.Format("({0}[color=#872F18]/{1}[/color])",DataHandler<MantoDataHandler>.Instance.LastActivateMantoData.id,unlockConditionConfig.MantoId);
					lockLabel.text = String.Format(Common.LocalizedStringForKey("layer {0}"),level);
				}else if(unlockConditionConfig.Level > 0)
				{
					string level = String.Format("[color=#872F18]{0}[/color]",unlockConditionConfig.Level);
					lockLabel.text = String.Format(Common.LocalizedStringForKey("player Lv.{0}"),level);
				}
			}
			else if (_propsData.RemainTime >= 0)
			{
				status.selectedIndex = _using;
				RefreshUsingTime();
				Timers.inst.Add(1,0,RefreshUsingTime);
			}
			else
			{
				// Not running: ready when copies remain, otherwise waiting for recovery. For
				// example, TotalCount 0 selects the cooldown page and starts its timer.
				status.selectedIndex = _propsData.TotalCount>0?_none:_cooldown;
				
				if(status.selectedIndex == _cooldown)
				{
					RefreshCooldownTime();
					Timers.inst.Add(1,0,RefreshCooldownTime);
				}
			}
			
			// Usable means unlocked with at least one copy; both the count label and the highlight
			// effect depend on it.
			_usable = _propsData.Config.isUnlocked && _propsData.TotalCount > 0;
			if(_usable)
			{
				countLabel.visible = true;
				countLabel.text = ObjectConvert.toString(_propsData.TotalCount);
			}
			else
			{
				countLabel.visible = false;
			}
			if (status.selectedIndex == _none && _usable)
			{
				effectGa.visible = true;
				// Restarts the effect from its first frame each time the button enters the ready,
				// usable state.
				effectGa.frame = 0;
				effectGa.playing = true;
			}
			else
			{
				effectGa.visible = false;
				effectGa.playing = false;
			}

		}

		protected override void OnUpdate()
		{
			base.OnUpdate();
			
			// On every frame in which the effect clip sits on frame 1, the alert transition is
			// played.
			if (effectGa.playing && status.selectedIndex == _none && _usable && effectGa.frame == 1)
			{
				alertTra.Play();
			}
		}

		private void RefreshUsingTime(Object param = null)
		{
			// Returns without change while the data has no end time.
			if (_propsData.EndTime <= 0)
				return;

			usingTimeLabel.text = _dateTimeFormatter.GetFormatString(_propsData.PositiveRemainTime);
			// Once RemainTime turns negative, the label has shown its last value and Reload
			// switches to the ready or cooldown page.
			if (_propsData.RemainTime < 0)
			{
				Reload(propsConfig);
			}
		}
		
		private void RefreshCooldownTime(Object param = null)
		{
			if(_propsData.RecoverTime <= 0)
				return;
			// Seconds left on the synced clock; for example, RecoverTime 1000 at time 940 leaves
			// 60. At 0 or below, Reload picks the new state.
			int remainTime = _propsData.RecoverTime - NTPManger.Instance.time;
			cooldownLabel.text = _dateTimeFormatter.GetFormatString(remainTime);
			if (remainTime <= 0)
			{
				Reload(propsConfig);
			}
		}

		private void UseBtnEvent()
		{
			// An unusable button, locked or out of copies, opens the props info window instead.
			if (!_usable)
			{
				PopupManager.Instance.ShowWindow<SpeedUpPropsWindow>();
			}
			else
			{
				// This item opens its own use window instead of being used directly.
				if (propsConfig.Id == SpeedUpPropsUseWindow.PropsId)
				{
					PopupManager.Instance.ShowWindow<SpeedUpPropsUseWindow>();
				}
				else
				{
					// The result code is checked at once; on success the button stays untouchable
					// until the matching UseResult notification arrives.
					ServerErrorCode code = DataHandler<SpeedUpPropsDataHandler>.Instance.WebUse(propsConfig.Id);
					if (code != ServerErrorCode.NO_ERROR)
					{
						PopupManager.ProcessErrorCode(code);
					}
					else
					{
						touchable = false;
						NotificationCenter.Default.Post("GuideStepUseSpeedUpPropsByFastTrackNotification");
					}
				}
			}
		}
	}
}
