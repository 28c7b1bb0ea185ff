/*
 * One fusion recipe cell: the product icon and reward count, its cost items in a list, and a fuse
 * button showing the fuse time. When locked, the cell shows the required level and a desaturated
 * icon. Callers set complexConfigData and isUnlocked, and each setter runs Reload, so the config
 * must be assigned before isUnlocked because Reload reads its ids. Pressing fuse sends an add
 * request and blocks further presses through tradeNode.touchable until the AddComplexResult
 * notification for the same complex id re-enables them. A Spine unlock animation started by
 * PlayUnlockAni raises an UnlockComplete event that switches the cell to its unlocked look.
 */
using System.Collections.Generic;
using FairyGUI;
using FairyGUI.Utils;
using GameLib.NotificationCenter;
using GameHTTP;
using Spine.Unity;
using Spine;

namespace EducationUI
{
	public class FuseCellNode:GComponent
	{
		private DateTimeFormatter _dateTimeFormatter;
		private List<ObjectKeyCount> _costList;

		public Controller count;
		public Controller status;
		public GImage bg;
		public ComplexItemNode complexNode;
		public GList itemList;
		public TradeNode tradeNode;
		public FuseBtn fuseBtn;
		public GTextField levelLabel;
		public GGraph unlockEffectGraph;
		public Transition showTra;
		public const string URL = "ui://i5c3g3lsjjhdadiim";

		private bool _isUnlocked;
		private ComplexConfig _complexConfigData;
		private SkeletonAnimation _unlockSa;

		private List<FuseSlotData> _slotList;
		private FuseSlotData _fuseSlotData;

		public FuseCellNode()
		{
		}

		public static FuseCellNode CreateInstance()
		{
			return (FuseCellNode)UIPackage.CreateObject("EducationUI", "FuseCellNode");
		}

		override public void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// The count controller picks a layout by the number of cost items, and status switches
			// between the locked and normal pages.
			count = GetControllerAt(0);
			status = GetControllerAt(1);
			bg = (GImage)GetChildAt(1);
			complexNode = (ComplexItemNode)GetChildAt(2);
			itemList = (GList)GetChildAt(3);
			fuseBtn = (FuseBtn)GetChildAt(5);
			levelLabel = (GTextField)GetChildAt(11);
			unlockEffectGraph = (GGraph)GetChildAt(13);
			showTra = GetTransitionAt(0);
		}
		
		/// <summary>
		/// Write-only; each assignment rebuilds the whole cell.
		/// </summary>
		public bool isUnlocked
		{
			set
			{
				_isUnlocked = value;
				Reload();
			}
		}

		public ComplexConfig complexConfigData
		{
			get{ return _complexConfigData;}
			set
			{ 
				_complexConfigData = value;
				Reload();
			}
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
			_dateTimeFormatter = DateTimeFormatter.CreateFormatter(DateTimeFormatMaxUnit.Auto,DateTimeFormatType.Normal,1);
			fuseBtn.onClick.Add(fuseBtnEvent);

			itemList.itemRenderer = ListItemRenderer;

			// The skeleton is attached to the unlockEffectGraph placeholder; its Event handler is
			// removed again in OnDestroy.
			_unlockSa = SkeletonAnimation_Init.getSkeletonAnimationGGraph("eft_ui_235",1,unlockEffectGraph);
			_unlockSa.state.Event += AnimatEvent;
			
			// Fetched once in Awake; ReloadUnlockSlotData rescans this same list whenever slots
			// unlock.
			_slotList = DataHandler<FuseSlotDataHandler>.Instance.GetSlotShowList();

			ReloadUnlockSlotData();

			NotificationCenter.Default.Register("ComplexDataReload", this, (NotificationMessage msg) =>
			{
				ReloadCostList();
			});


			NotificationCenter.Default.Register(FuseSlotDataHandler.AddComplexResult, this, (NotificationMessage msg) =>
			{
				WebSocketRequest request = msg.Source as WebSocketRequest;
				int complexId = DictionaryConvert.intValue(request.Params,"complexId");
				// Every cell receives this result, so only the cell whose complex was requested
				// handles it.
				if(complexId != _complexConfigData.Id )
					return;

				
				// The guide step ends when the player can no longer afford another fuse of this
				// complex, or when no empty slot is left.
				ServerErrorCode code = ConfigHandler<ObjectDataHandler>.Instance.CheckEnough(_complexConfigData.CostId);

				if(code != ServerErrorCode.NO_ERROR)
				{
					NotificationCenter.Default.Post("GuideStepInTouchFuseButtonNotification");
				}
				else
				{
					int emptySlotCount = 0;
					foreach (var slotData in DataHandler<FuseSlotDataHandler>.Instance.fuseSlotDatas.Values)
					{
						if (slotData.Status == FuseSlotStatus.Empty)
						{
							emptySlotCount++;
						}
					}

					if (emptySlotCount == 0)
					{
						//如果已满，则结束引导
						NotificationCenter.Default.Post("GuideStepInTouchFuseButtonNotification");
					}
				}
				
				ReloadCostList();
				// Re-enables the fuse presses that fuseBtnEvent blocked.
				tradeNode.touchable = true;

			});

			NotificationCenter.Default.Register("OreDataReload", this, (NotificationMessage msg) =>
			{
				ReloadCostList();
			});
			
			NotificationCenter.Default.Register(FuseSlotDataHandler.UnlockResult, this, (NotificationMessage msg) =>
			{
				ReloadUnlockSlotData();
			});
		}

		private void OnDestroy()
		{
			if (_unlockSa != null)
			{
				// The handler is detached before the graph is removed, so no Spine event reaches a
				// disposed cell.
				_unlockSa.state.Event -= AnimatEvent;
				_unlockSa.graph.RemoveFromParent();
				_unlockSa = null;
			}

			NotificationCenter.Default.RemoveRegister("ComplexDataReload",this);
			NotificationCenter.Default.RemoveRegister(FuseSlotDataHandler.AddComplexResult,this);
			NotificationCenter.Default.RemoveRegister("OreDataReload",this);
			NotificationCenter.Default.RemoveRegister(FuseSlotDataHandler.UnlockResult,this);
			
			_dateTimeFormatter.Dispose();
			_dateTimeFormatter = null;
		}

		private void Reload()
		{
			ObjectData objectConfig = ConfigHandler<ObjectDataHandler>.Instance.GetObjectConfig("complex", _complexConfigData.Id);
			complexNode.icon = objectConfig.Url;
			GObject icon = complexNode.GetChild("icon");
			if (!_isUnlocked)
			{
				status.selectedPage = "locked";
				levelLabel.text = string.Format(Common.LocalizedStringForKey("LV.{0}"), _complexConfigData.UnlockUserLevel);

				// Locked cells get a new ColorFilter that replaces any earlier filter and lowers
				// saturation by 0.8; the unlocked branch clears it with null.
				ColorFilter filter = new ColorFilter();
				icon.filter = filter;
				
				filter.AdjustSaturation(-0.8f);
			}
			else
			{
				status.selectedPage = "normal";
				fuseBtn.timeLebel.text = _dateTimeFormatter.GetFormatString(_complexConfigData.FuseTime);
				
				icon.filter = null;
			}
			
			// Shows the first reward's count as "X" followed by its toMPString form.
			long value = ConfigHandler<RewardDataHandler>.Instance.GetFirstReward(_complexConfigData.RewardId).Count;
			complexNode.countLabel.text = string.Format("X{0}", ObjectConvert.toMPString(value));

			ReloadCostList();
		}

		private void ReloadCostList()
		{
			_costList = ConfigHandler<CostDataHandler>.Instance.GetCostList(_complexConfigData.CostId);
			itemList.numItems = _costList.Count;
			// Controller pages are zero-based, so 3 cost items select page 2.
			count.selectedIndex = _costList.Count -1;
		}

		private void ListItemRenderer(int index, GObject obj)
		{
			FuseNeedCellNode cell = obj as FuseNeedCellNode;
			// Cost cells mirror this cell's locked state.
			cell.isUnlocked = _isUnlocked;
			cell.neededObj = ListConvert.objectValue<ObjectKeyCount>(_costList,index);
		}

		private void ReloadUnlockSlotData()
		{
			// Picks the first slot still in Locked status, which the full-slots prompt offers to
			// unlock. The field is null when no such slot exists.
			foreach (FuseSlotData data in _slotList)
			{
				if (data.Status == FuseSlotStatus.Locked)
				{
					_fuseSlotData = data;
					break;
				}

				_fuseSlotData = null;
			}

		}

		private void fuseBtnEvent()
		{
			// An untouchable tradeNode marks a request in flight, so presses are ignored until the
			// matching result arrives.
			if(!tradeNode.touchable)
				return;
			
			ServerErrorCode code = DataHandler<FuseSlotDataHandler>.Instance.WebAddComplex(_complexConfigData.Id);
			if (code != ServerErrorCode.NO_ERROR)
			{
				// Any failure ends the current guide step before the error-specific window is
				// chosen.
				NotificationCenter.Default.Post("GuideStepInTouchFuseButtonNotification");
				// The slot prompt offers unlocking when a Locked slot exists, and otherwise
				// suggests speeding up or buying slots.
				if (code == ServerErrorCode.FUSESlOT_INSUFFICIENT)
				{
					if (_fuseSlotData != null)
					{
						string subTitle = Common.LocalizedStringForKey("not enough slots");
						string title = Common.LocalizedStringForKey("all slots are full!need to unlock more slots?");
						UnlockedSlotWindow win = new UnlockedSlotWindow(_fuseSlotData,subTitle,title);
						PopupManager.Instance.ShowWindow(win);
					}
					else
					{
						string subTitle = Common.LocalizedStringForKey("not enough slots");
						string title = Common.LocalizedStringForKey("all slots are full!speed up or buy more slots!");
						UnlockedSlotWindow win = new UnlockedSlotWindow(subTitle,title);
						PopupManager.Instance.ShowWindow(win);
					}
				}
				else if (code == ServerErrorCode.COMPLEX_NOT_ENOUGH)
				{
					string subTitle = Common.LocalizedStringForKey("short on resource");
					// The list of lacking items built from the cost id feeds the resource tips
					// window.
					List<ObjectKeyCount> countList = ConfigHandler<ObjectDataHandler>.Instance.GetLackCountList(_complexConfigData.CostId,true);
					GetOreTipsWinsow win = new GetOreTipsWinsow(subTitle,countList);
					PopupManager.Instance.ShowWindow(win);
				}
			}
			else
			{
				// Blocks further presses until AddComplexResult for this complex arrives.
				tradeNode.touchable = false;
			}
		}

		public float PlayUnlockAni()
		{
			// Plays "ui1" once on track 0 and returns its duration in seconds, so the caller can
			// wait for it to finish.
			return _unlockSa.setAnimationForTrack(0,"ui1",false).Animation.Duration;
		}

		private void AnimatEvent(TrackEntry trackEntry,Event e)
		{
			// The animation's UnlockComplete event switches the cell to its unlocked look through
			// the isUnlocked setter, which reloads it.
			if(e.Data.Name == "UnlockComplete")
			{
				isUnlocked = true;
			}
		}
	}
}
