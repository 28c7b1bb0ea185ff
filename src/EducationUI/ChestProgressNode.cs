/*
 * Shows the player's order points as a progress bar and a "current/max" label beside a chest
 * button, above a scrolling list of speed-up prop buttons with a spacer item at each end. Awake
 * runs once after construction: it wires the list callbacks and buttons, fills both views, and
 * subscribes to order and unlock notifications. Dispose calls OnDestroy first to drop those
 * subscriptions and the pending tween timer. Reload animates the bar and uses _uncompleted as a
 * lock, so calls made during the tween are ignored until ProgressAniComplete clears it.
 */
using System;
using System.Collections.Generic;
using FairyGUI;
using FairyGUI.Utils;
using GameLib.NotificationCenter;
using Object = System.Object;

namespace EducationUI
{
	public class ChestProgressNode:GComponent
	{
		public int currentMax;

		private bool _uncompleted;
		private bool _isMax;
		
		private List<SpeedUpPropsConfig> _configList;
		private int _listCount;

		public FastSpeedUpPropListNode propsNode;
		public GGraph tradeBg;
		public OrderChestBtn chestBtn;
		public GProgressBar orderBar;
		public GTextField orderProgressLabel;
		public GButton propsEntryBtn;
		
		public const string URL = "ui://i5c3g3lspb3ktadiqr";

		public ChestProgressNode()
		{
		}

		public static ChestProgressNode CreateInstance()
		{
			return (ChestProgressNode)UIPackage.CreateObject("EducationUI", "ChestProgressNode");
		}

		override public void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Children are bound by their position in the component, so indices 0, 3 and 6 stay
			// unbound, and reordering the layout changes which object each cast hits.
			propsNode = (FastSpeedUpPropListNode)GetChildAt(1);
			tradeBg = (GGraph)GetChildAt(2);
			chestBtn = (OrderChestBtn)GetChildAt(4);
			orderBar = (GProgressBar)GetChildAt(5);
			orderProgressLabel = (GTextField)GetChildAt(7);
			propsEntryBtn = (GButton)GetChildAt(8);
		}

		override public void ConstructFromResource()
		{
			base.ConstructFromResource();
			// Awake runs after base construction, so the child fields it uses are already set.
			this.Awake();
		}

		override public void Dispose()
		{
			// Handlers are removed before the base disposal, so no notification or timer callback
			// reaches a disposed child.
			this.OnDestroy();
			base.Dispose();
		}

		private void Awake()
		{
			propsNode.propsList.itemRenderer = ListItemRenderer;
			propsNode.propsList.itemProvider = ListItemProvider;
			
			// Stopping touch-begin at the list keeps a touch on the props from bubbling up to
			// ancestor components.
			propsNode.propsList.rootContainer.onTouchBegin.Add(stopChangeTabEvent);
			
			currentMax = DataHandler<OrderDataHandler>.Instance.CostPoints;
			chestBtn.onClick.Add(ChestBtnEvent);
			propsEntryBtn.onClick.Add(SpeedUpPropsInfoBtnEvent);

			_configList = new List<SpeedUpPropsConfig>();

			Reload();
			ReloadPropsList();
			
			NotificationCenter.Default.Register(OrderDataHandler.CompleteResult, this, (NotificationMessage msg) =>
			{
				// When the completion result carries rewards, the bar is shown full instead of
				// reloaded. For example, OriginalCostPoints 5000 gives value 100 and the label
				// "5000/5000"; without rewards, Reload reads the new points.
				bool needPlayAnimat = DataHandler<OrderDataHandler>.Instance.CompleteRewardIds.Count > 0
				                      || DataHandler<OrderDataHandler>.Instance.CompleteRareRewardIds.Count > 0;
				if (needPlayAnimat)
				{
					int pointCount = DataHandler<OrderDataHandler>.Instance.OriginalCostPoints;
					orderBar.value = 100;
					string str = pointCount >= 1000000 ? ObjectConvert.toMPString(pointCount):ObjectConvert.toString(pointCount);
					orderProgressLabel.text = String.Format("{0}/{1}", str, str);
				}
				else
				{
					Reload();
				}
			});

			NotificationCenter.Default.Register(UnlockSystemDataHandler.DataReload, this, (NotificationMessage msg) =>
			{
				string type = ObjectConvert.toString(msg.Source);
				if (type == "speedUpProps")
				{
					propsEntryBtn.visible = DataHandler<UnlockSystemDataHandler>.Instance.isSystemUnlocked("speedUpProps");
				}
			});
			
		}

		private void OnDestroy()
		{
			propsNode.propsList.rootContainer.onTouchBegin.Remove(stopChangeTabEvent);
			Timers.inst.Remove(ProgressAniComplete);
			
			NotificationCenter.Default.RemoveRegister(OrderDataHandler.CompleteResult,this);
			NotificationCenter.Default.RemoveRegister(UnlockSystemDataHandler.DataReload,this);
		}

		public void Reload()
		{
			// Skipped while a tween is running; the call is not queued, so a change that arrives
			// mid-tween appears only on the next Reload.
			if(_uncompleted)
				return;

			long pointCount = DataHandler<OrderDataHandler>.Instance.PointsCount;
			int maxPointCount = DataHandler<OrderDataHandler>.Instance.CostPoints;

			chestBtn.visible = true;
			chestBtn.isRare.selectedPage = DataHandler<OrderDataHandler>.Instance.IsRareBox ? "YES" : "NO";

			FairyGUIAction.stopAllActions(orderBar);
			// The float cast makes this a percentage, e.g. 250 of 1000 points gives 25. The bar is
			// tweened and locked only when this differs from its current value.
			float value = (float) pointCount / maxPointCount * 100;
			if (value != orderBar.value)
			{
				_uncompleted = true;
				// About 0.67 seconds; the one-shot timer with the same duration clears the lock
				// when the tween should have finished.
				float duration = 20.0f / 30;
				orderBar.TweenValue(value, duration);
				Timers.inst.Add(duration, 1, ProgressAniComplete);
			}

			// Counts of one million or more use the short toMPString form, and smaller ones the
			// plain number.
			string maxStr = maxPointCount >= 1000000 ? ObjectConvert.toMPString(maxPointCount):ObjectConvert.toString(maxPointCount);
			string curStr = pointCount >= 1000000L ? ObjectConvert.toMPString(pointCount) : ObjectConvert.toString(pointCount);
			orderProgressLabel.text = String.Format("{0}/{1}", (curStr), (maxStr));
		}
		
		private void ReloadPropsList()
		{
			// Clearing to zero first makes the list rebuild every item even when the count is
			// unchanged.
			propsNode.propsList.numItems = 0;
			
			_configList = DataHandler<SpeedUpPropsDataHandler>.Instance.GetRecoverConfigList();
			
			// Two extra slots hold the spacer items at both ends. For example, 3 configs give 5
			// items, where indexes 1 to 3 show configs 0 to 2.
			_listCount = _configList.Count + 2;
			propsNode.propsList.numItems = _listCount;
		}

		private string ListItemProvider(int index)
		{
			if (index == 0 || index == _listCount - 1)
			{
				return "ui://i5c3g3lsnj60tadiv1";
			}
			else
			{
				return FastSpeedUpPropsBtn.URL;
			}
		}

		private void ListItemRenderer(int index, GObject obj)
		{
			// Spacer items carry no data and are left as created.
			if (index == 0 || index == _listCount - 1)
			{
				return;
			}

			var cell = obj as FastSpeedUpPropsBtn;
			cell.Reload(_configList[index - 1]);
		}

		private void ProgressAniComplete(Object param = null)
		{
			_uncompleted = false;
		}

		private void ChestBtnEvent()
		{
			PopupManager.Instance.ShowWindow<OrdersChestWindow>();
		}

		private void SpeedUpPropsInfoBtnEvent()
		{
			PopupManager.Instance.ShowWindow<SpeedUpPropsWindow>();
		}

		private void stopChangeTabEvent(EventContext context)
		{
			context.StopPropagation();
		}
	}
}
