/*
 * A popup that lists ready trades for bulk deletion. Awake wires the delete button, a virtual list
 * and two notifications. Reload refetches the trades and clears the selection, the cell callbacks
 * keep a set of chosen trade ids, and the delete button sends those ids to the server. After a
 * successful send the node stays untouchable until the DeleteTradeResult notification arrives.
 */
using FairyGUI;
using System.Collections.Generic;
using GameLib.NotificationCenter;
using EducationUI;
using CommonUI;

namespace TradeUI
{
	public class TradeDeleteNode : GComponent
	{
		public GImage background;
		public GLabel popupTitle;
		public GButton closeButton;
		public GList list;
		public GImage bottom;
		public GButton deleteButton;
		public const string URL = "ui://90spkup6op810";
		/// <summary>
		/// Ids of the trades the user ticked, with no duplicates; cleared on every Reload so a
		/// refetch keeps no stale picks.
		/// </summary>
		private List<int> _tradeIds = new List<int>();

		private List<TradeData> _tradeDatas;

		public TradeDeleteNode()
		{
		}

		public override void ConstructFromResource()
		{
			base.ConstructFromResource();
			// Awake runs after the base build because it uses the child fields bound in
			// ConstructFromXML.
			this.Awake();
		}

		public override void Dispose()
		{
			this.OnDestroy();
			base.Dispose();
		}

		private void Awake()
		{
			deleteButton.onClick.Add(DeleteBtnEvent);
			list.itemRenderer = new ListItemRenderer(this.ListItemRenderer);
			// Virtual mode reuses cells while scrolling, which is why the renderer resets every
			// cell field on each call.
			list.SetVirtual();
			this.Reload();
			NotificationCenter.Default.Register(TradeNotification.DataReload, this, delegate(NotificationMessage msg)
			{
				this.Reload();
			});
			NotificationCenter.Default.Register(TradeDataHandler.DeleteTradeResult, this, delegate(NotificationMessage msg)
			{
				this.touchable = true;
			});
		}

		private void OnDestroy()
		{
			deleteButton.onClick.Remove(DeleteBtnEvent);
			NotificationCenter.Default.RemoveRegister(this);
		}

		private void Reload()
		{
			this._tradeIds.Clear();
			this._tradeDatas = DataHandler<TradeDataHandler>.Instance.GetReadyTradeDatas(null, true);
			this.list.numItems = this._tradeDatas.Count;
		}

		private void ListItemRenderer(int index, GObject obj)
		{
			TradeCellNode tradeCellNode = obj as TradeCellNode;
			tradeCellNode.TradeData = ListConvert.objectValue<TradeData>(this._tradeDatas, index);
			tradeCellNode.Page = "delete";
			// Selection comes from _tradeIds rather than from the cell, so a recycled cell shows
			// the right tick.
			tradeCellNode.Selected = this._tradeIds.Contains(tradeCellNode.TradeData.Id);
			// Removing before adding keeps one subscription per cell, however many times the same
			// recycled cell is rendered.
			tradeCellNode.OnSelected -= this.OnTradeSeleted;
			tradeCellNode.OnSelected += this.OnTradeSeleted;
		}

		private void OnTradeSeleted(bool selected, TradeData tradeData)
		{
			if (selected)
			{
				if (!this._tradeIds.Contains(tradeData.Id))
				{
					this._tradeIds.Add(tradeData.Id);
				}
			}
			else if (this._tradeIds.Contains(tradeData.Id))
			{
				this._tradeIds.Remove(tradeData.Id);
			}
		}

		private void DeleteBtnEvent()
		{
			if (this._tradeIds.Count == 0)
			{
				// With nothing picked, only an alert is shown and no request is sent.
				AlertWindow window = new AlertWindow(string.Empty, Common.LocalizedStringForKey("Please select trades", true), null);
				SingletonData<PopupManager>.Instance.ShowWindow(window);
				return;
			}
			ServerErrorCode serverErrorCode = DataHandler<TradeDataHandler>.Instance.WebDeleteTrade(this._tradeIds);
			if (serverErrorCode != ServerErrorCode.NO_ERROR)
			{
				PopupManager.ProcessErrorCode(serverErrorCode, 0, null);
				return;
			}
			// The popup is locked only on success; an error code leaves it usable.
			this.touchable = false;
		}
		public static TradeDeleteNode CreateInstance()
		{
			return (TradeDeleteNode)UIPackage.CreateObject("TradeUI", "TradeDeleteNode");
		}

		public override void ConstructFromXML(global::FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);	
			this.background = (GImage)this.GetChildAt(0);
			this.popupTitle = (GLabel)this.GetChildAt(1);
			this.closeButton = (GButton)this.GetChildAt(2);
			this.list = (GList)this.GetChildAt(3);
			this.bottom = (GImage)this.GetChildAt(4);
			this.deleteButton = (GButton)this.GetChildAt(5);
		}
	}
}
