/*
 * A collapsible drop-down panel of system entry buttons. Clicking controlBtn tweens the height of
 * entryListNode open or shut. The state moves hidden → playShow → show → playHide → hidden, and
 * each final state is set only in a tween's completion callback. Data notifications do one of
 * three things: open the list, pop in buttons for newly unlocked systems, or run autoHideBox.
 * While the list is open, OnUpdate collapses it after _delay seconds unless a guide is running.
 * redPointFlags is shared with EntryContentNode, which clears it every time it rebuilds its view.
 */
using System.Collections.Generic;
using DG.Tweening;
using FairyGUI;
using GameLib.NotificationCenter;
using UnityEngine;

namespace EducationUI
{
	public class EntryComboBox : GComponent
	{
		/// <summary>
		/// Values for status.selectedIndex: boxHide selects up and boxShow selects down, before
		/// either tween starts.
		/// </summary>
		public const int up = 0;
		public const int down = 1;

		private BoxState _state;
		
		/// <summary>
		/// Seconds the box may stay in show before OnUpdate collapses it. It is compared against
		/// the accumulated Time.deltaTime in currentDelay.
		/// </summary>
		private float _delay = 10f;

		// 已经解锁的系统
		private Dictionary<string, object> _unlockSystemDic;

		public Dictionary<string, bool> redPointFlags;
		/// <summary>
		/// Seconds spent open. The state setter resets it, so every state change restarts the
		/// count.
		/// </summary>
		public float currentDelay = 0;

		public Controller status;
		public EntryContentNode entryListNode;
		public GLoader controlBtn;
		public GImage redPoint;
		public GLabel newBubble;
		public Transition t0;
		public const string URL = "ui://i5c3g3lsmavatadio6";

		public BoxState state
		{
			get=> _state;
			// Resetting here means the auto-collapse countdown starts fresh each time the box
			// reaches show.
			set
			{
				currentDelay = 0;
				_state = value;
			}
		}

		/// <summary>
		/// Base construction binds the child fields in ConstructFromXML, so they exist before Awake
		/// uses them.
		/// </summary>
		public override void ConstructFromResource()
		{
			base.ConstructFromResource();
			Awake();
		}

		/// <summary>
		/// Unregisters from NotificationCenter before base disposal, so no handler runs against a
		/// disposed component.
		/// </summary>
		public override void Dispose()
		{
			OnDestroy();
			base.Dispose();
		}
		
		private void Awake()
		{
			// The order matters. state must already be hidden so that reload collapses the height
			// to 0 and ReloadDropBtn, which only runs while hidden, evaluates the red point.
			// redPointFlags must exist before reload, because reload clears it.
			state = BoxState.hidden;
			redPointFlags = new Dictionary<string, bool>();
			reload();
			ReloadDropBtn();
			controlBtn.onClick.Add(controlBtnEvent);
			
			// playUnlockAni returns at once when no unlocks are pending, so this handler costs
			// nothing otherwise.
			NotificationCenter.Default.Register(MantoDataHandler.ActivateResult, this, msg =>
			{
				playUnlockAni();
			});
			NotificationCenter.Default.Register(ResourceDataHandler.DataReload, this, msg =>
			{
				var data = msg.UserInfo as ResourceData;
				if (data == null) return;
				// Only reloads of the exp resource trigger the unlock animation; other resources
				// are ignored.
				if(data.Id != ResourceType.Exp) return;
				playUnlockAni();
			});
			
			// Opens the list only when the related system is unlocked; dropEntryList with a null
			// callback just opens it.
			NotificationCenter.Default.Register("ChallengeHasNewRewardResult", this, msg =>
			{
				if(DataHandler<UnlockSystemDataHandler>.Instance.isSystemUnlocked("challenge") == false) return;
				
				dropEntryList(null);
			});
			NotificationCenter.Default.Register("HasNewPackageResult", this, msg =>
			{
				if(DataHandler<UnlockSystemDataHandler>.Instance.isSystemUnlocked("cowboy") == false) return;
				
				dropEntryList(null);
			});
			
			// Opens only when a piece can be composed and cowboy is unlocked; any other reload of
			// piece data is ignored.
			NotificationCenter.Default.Register(CowboyPieceDataHandler.DataReload, this, msg =>
			{
				if(DataHandler<CowboyPieceDataHandler>.Instance.hadCanComposePiece() == false) return;
				if (DataHandler<UnlockSystemDataHandler>.Instance.isSystemUnlocked("cowboy") == false) return;
				
				dropEntryList(null);
			});
			
			// Each of these result notifications can resolve a pending item, so autoHideBox
			// re-counts the flags and may collapse the box.
			NotificationCenter.Default.Register(CowboyPackageDataHandler.UseResult, this, msg =>
			{
				autoHideBox();
			});
			
			NotificationCenter.Default.Register("DailyQuestsGetReward", this, msg =>
			{
				autoHideBox();
			});
			
			NotificationCenter.Default.Register("CowboyPieceComposeResult", this, msg =>
			{
				autoHideBox();
			});
			
			NotificationCenter.Default.Register("ChallengeGetRewardResult", this, msg =>
			{
				autoHideBox();
			});
			
			NotificationCenter.Default.Register("BagClickNotification", this, msg =>
			{
				autoHideBox();
			});
		}

		/// <summary>
		/// Removes each of the ten registrations made in Awake. A new registration there needs a
		/// matching removal here.
		/// </summary>
		private void OnDestroy()
		{
			NotificationCenter.Default.RemoveRegister(ResourceDataHandler.DataReload,this);
			NotificationCenter.Default.RemoveRegister(MantoDataHandler.ActivateResult,this);
			
			NotificationCenter.Default.RemoveRegister("ChallengeHasNewRewardResult",this);
			NotificationCenter.Default.RemoveRegister("HasNewPackageResult",this);
			NotificationCenter.Default.RemoveRegister(CowboyPackageDataHandler.UseResult,this);
			NotificationCenter.Default.RemoveRegister("DailyQuestsGetReward",this);
			NotificationCenter.Default.RemoveRegister("CowboyPieceComposeResult",this);
			NotificationCenter.Default.RemoveRegister("ChallengeGetRewardResult",this);
			NotificationCenter.Default.RemoveRegister("BagClickNotification",this);
			NotificationCenter.Default.RemoveRegister(CowboyPieceDataHandler.DataReload,this);
		}

		/// <summary>
		/// reloadView sets the node's height to the full list height. When the box is hidden, the
		/// height is forced back to 0 so the rebuild does not show the list.
		/// </summary>
		public void reload()
		{
			redPointFlags.Clear();
			entryListNode.reload(this);
			if (state == BoxState.show)
			{
			}
			else if (state == BoxState.hidden)
			{
				entryListNode.height = 0;
			}
		}

		/// <summary>
		/// True when at least one system in the entry list is unlocked.
		/// </summary>
		public bool canShowBtn()
		{
			return entryListNode.btnList.Count > 0;
		}

		/// <summary>
		/// Acts only in show or hidden, so clicks during a playShow or playHide tween are ignored.
		/// The hide callback sets hidden before calling ReloadDropBtn, because that method returns
		/// early in any other state.
		/// </summary>
		public void controlBtnEvent()
		{
            currentDelay = 0;
            if (state == BoxState.show)
            {
                boxHide(delegate
                {
                    state = BoxState.hidden;
                    ReloadDropBtn();
                });
            }
            else if (state == BoxState.hidden)
            {
                boxShow(delegate
                {
                    state = BoxState.show;
                    redPoint.visible = false;

                    // 自己动态控制的，活动引导
                    NotificationCenter.Default.Post("GuideStepInEntryComboxBoxShowNotification", null);

                });
            }
        }

        /// <summary>
        /// Counts time only in show. At 10 s the box collapses unless a guide is active, and the
        /// timer resets either way. For example, while guiding the box stays open and is checked
        /// again at 20 s.
        /// </summary>
        protected override void OnUpdate()
        {
	        base.OnUpdate();
	        if (state == BoxState.show)
	        {
		        currentDelay += Time.deltaTime;
		        if (currentDelay >= _delay)
		        {
			        if (!DataHandler<GuideDataHandler>.Instance.IsGuiding)
			        {
				        controlBtnEvent();
			        }
			        currentDelay = 0;
		        }
	        }
        }

        /// <summary>
        /// Opens the box if it is not already down and then runs callback. If it is already down
        /// and a tween is running, callback is delayed by about 0.333 s, which is the two 0.1667 s
        /// steps of boxShow. Otherwise callback runs at once.
        /// </summary>
        public void dropEntryList(TweenCallback callback)
        {
			if (status.selectedIndex != down)
			{
				boxShow(delegate
				{
					state = BoxState.show;
					redPoint.visible = false;
					callback?.Invoke();
				});
			}
	        else
	        {
		        if (state == BoxState.playHide || state == BoxState.playShow)
		        {
			        if (null != callback)
			        {
						FairyGUIAction.CreateSequence(this).AppendInterval(0.33333334f).AppendCallback(callback);    
			        }
		        }
		        else
		        {
			        callback?.Invoke();    
		        }
	        }
        }
        

		/// <summary>
		/// Ignores dictionaries that have none of the listed keys. The first dictionary is kept as
		/// the same object, and later ones are merged into it. The same object is passed to
		/// entryListNode, so clearing it in playUnlockAni also empties that node's copy.
		/// </summary>
		public void unlockSystem(Dictionary<string, object> dic)
		{
			if (dic.ContainsKey("cowboy")
			    || dic.ContainsKey("bag")
			    || dic.ContainsKey("dailyQuestsEntry")
			    || dic.ContainsKey("raidEntry")
			    || dic.ContainsKey("inviteEntry")
			    || dic.ContainsKey("faqEntry"))
			{
				if (DictionaryConvert.isEmpty(_unlockSystemDic))
				{
					_unlockSystemDic = dic;
				}
				else
				{
					DictionaryConvert.addEntriesFromDictionary(_unlockSystemDic, dic);   
				}
				entryListNode.reloadUnlock(_unlockSystemDic);
			}
		}
		
		/// <summary>
		/// Pops in the newly unlocked buttons. If the box is already open, this happens at once;
		/// otherwise it happens after boxShow finishes. The pending dictionary is cleared
		/// afterwards so the animation does not replay.
		/// </summary>
		public void playUnlockAni()
		{
			if (DictionaryConvert.isEmpty(_unlockSystemDic))
			{
				return;
			}
			
			// 杀掉动画
			FairyGUIAction.stopAllActions(this);
			
			if(status.selectedIndex == down && state == BoxState.show)
			{
				entryListNode.playUnlockBtn();
				_unlockSystemDic.Clear();
			}
			else
			{
				boxShow(delegate
				{
					state = BoxState.show;
					redPoint.visible = false;
					entryListNode.playUnlockBtn();
					_unlockSystemDic.Clear();
				});
			}
		}

		/// <summary>
		/// Grows the node to nodeHeight + 10, then settles to nodeHeight, each step taking 0.1667
		/// s. For example, with nodeHeight 200 the height goes 0 → 210 → 200 over about 0.333 s.
		/// </summary>
		private void boxShow(TweenCallback callback)
		{
			status.selectedIndex = down;
			state = BoxState.playShow;
			FairyGUIAction.CreateSequence(entryListNode)
				.Append(this.entryListNode.DoTweenResize(new Vector2(this.entryListNode.width,
								this.entryListNode.nodeHeight + 10), 0.16666667f))
				.Append(this.entryListNode.DoTweenResize(new Vector2(this.entryListNode.width,
					this.entryListNode.nodeHeight), 0.16666667f))
				.OnComplete(callback);
		}

		/// <summary>
		/// Shrinks the node to height 0 in 0.1667 s; the callback then sets the final state.
		/// </summary>
		private void boxHide(TweenCallback callback)
		{
			status.selectedIndex = up;
			state = BoxState.playHide;
			entryListNode.DoTweenResize(new Vector2(entryListNode.width, 0), 0.16666667f).OnComplete(callback);
		}

		// 刷新控制器开关红点（只刷新显示开关按钮）
		public void ReloadDropBtn()
		{
			// Checks sources in order and lights the red point on the first match. It only ever
			// turns the point on; the show callbacks turn it off.
			if(state != BoxState.hidden) return; //没有收起不刷新
			// 新增收获
			List<object> newDecorationList = Common.ObjectFromUserDefaults("newDecorationList") as List<object>;
			var isHave = !ObjectConvert.isNull(newDecorationList);
			if (isHave && DataHandler<UnlockSystemDataHandler>.Instance.isSystemUnlocked("bag"))
			{
				redPoint.visible = true;
				return;
			}
			// 牛仔礼包
			isHave = DataHandler<CowboyPackageDataHandler>.Instance.HasCowboyPackage();
			if(isHave && DataHandler<UnlockSystemDataHandler>.Instance.isSystemUnlocked("cowboy"))
			{
				redPoint.visible = true;
				return;
			}

			// 牛仔碎片组装
			isHave = DataHandler<CowboyPieceDataHandler>.Instance.hadCanComposePiece();
			if (isHave && DataHandler<UnlockSystemDataHandler>.Instance.isSystemUnlocked("cowboy"))
			{
				redPoint.visible = true;
				return;
			}

			// 单挑冠军
			isHave = DataHandler<ChallengeDataHandler>.Instance.CheckHasReward();
			if (isHave && DataHandler<UnlockSystemDataHandler>.Instance.isSystemUnlocked("challenge"))
			{
				redPoint.visible = true;
				return;
			}

			// 每日任务
			isHave = DataHandler<DailyQuestsDataHandler>.Instance.HadCanClaim();
			if (isHave && DataHandler<UnlockSystemDataHandler>.Instance.isSystemUnlocked("dailyQuestsEntry"))
			{
				redPoint.visible = true;
				return;
			}

			// 诈骗
			isHave = DataHandler<RaidDataHandler>.Instance.CheckIsRefreshRaidCount();
			if (isHave && DataHandler<UnlockSystemDataHandler>.Instance.isSystemUnlocked("raidEntry"))
			{
				redPoint.visible = true;
				return;
			}
		}

		public void SetNewBubbleVisible(bool visible)
		{
			newBubble.visible = visible;
		}

		/// <summary>
		/// Counts buttons that still flag something pending. If none are flagged, an open panel
		/// hides. Otherwise the entries are rebuilt and the count is taken again, and an open panel
		/// hides if the rebuild cleared every flag; a collapsed panel stays collapsed.
		/// </summary>
		public void autoHideBox()
		{
			// Counts only the entries currently true in redPointFlags; false entries are skipped.
			var flaggedCount = 0;

			foreach (var b in redPointFlags.Values)
			{
				if (b)
				{
					flaggedCount++;
				}
			}


			if (flaggedCount > 0)
			{
				// reloadView clears redPointFlags, so the second count reflects only the flags set
				// during this rebuild.
				entryListNode.reload(this);

				flaggedCount = 0;
				foreach (var b in redPointFlags.Values)
				{
					if (b)
					{
						flaggedCount++;
					}
				}

				if (flaggedCount == 0 && state == BoxState.show)
				{
					controlBtnEvent();
				}
			}
			else if (state == BoxState.show)
			{
				controlBtnEvent();
			}


			// Runs on every path, so the entries are rebuilt once more even after a collapse has
			// started.
			entryListNode.reload(this);
		}

		public static EntryComboBox CreateInstance()
		{
			return (EntryComboBox)UIPackage.CreateObject("EducationUI", "EntryComboBox");
		}

		/// <summary>
		/// Child indices follow the package layout; child 0 is not bound here.
		/// </summary>
		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);
			status = GetControllerAt(0);
			entryListNode = (EntryContentNode)GetChildAt(1);
			controlBtn = (GLoader)GetChildAt(2);
			redPoint = (GImage)GetChildAt(3);
			newBubble = (GLabel)GetChildAt(4);
			t0 = GetTransitionAt(0);
		}

	}
}
