using System.Collections.Generic;
using FairyGUI;

namespace EducationUI
{
	/// <summary>
	/// The main screen's trade page: the order chest's progress with the quick speed-up props, the
	/// exchanges' refresh countdown, and a list of the player's orders followed by the complexes'
	/// recipes. Its touchable flag is the cells' lock while a request of theirs is under way. The
	/// list is filled once the page is on the stage, as the cells reach for the main screen.
	/// </summary>
	public class TradeNode : GComponent
	{
		public const string URL = "ui://i5c3g3lstrad0";

		private List<OrderData> _orderDatas = new List<OrderData>();

		private List<ComplexConfig> _complexConfigs = new List<ComplexConfig>();

		public ChestProgressNode chestProgressNode;

		public ExchangeTradeRefreshTimeNode refreshTimeNode;

		public GList list;

		/// <summary>
		/// The part of the trade page shown: "order", the orders (the exchanges' part is not in the
		/// slice).
		/// </summary>
		public string type = "order";

		public override void ConstructFromResource()
		{
			base.ConstructFromResource();
			list.itemProvider = ListItemProvider;
			list.itemRenderer = ListItemRenderer;
			onAddedToStage.Add(Reload);
		}

		public override void Dispose()
		{
			onAddedToStage.Remove(Reload);
			base.Dispose();
		}

		public void Reload()
		{
			_orderDatas = DataHandler<OrderDataHandler>.Instance.OrderDatas;
			_complexConfigs = DataHandler<ComplexDataHandler>.Instance.GetConfigDatasList();
			list.numItems = 0;
			list.numItems = _orderDatas.Count + _complexConfigs.Count;
		}

		private string ListItemProvider(int index)
		{
			return index < _orderDatas.Count ? OrderCellNode.URL : FuseCellNode.URL;
		}

		private void ListItemRenderer(int index, GObject obj)
		{
			if (index < _orderDatas.Count)
			{
				OrderCellNode orderCell = (OrderCellNode)obj;
				orderCell.tradeNode = this;
				orderCell.OrderData = _orderDatas[index];
				return;
			}
			ComplexConfig config = _complexConfigs[index - _orderDatas.Count];
			FuseCellNode fuseCell = (FuseCellNode)obj;
			fuseCell.tradeNode = this;
			fuseCell.complexConfigData = config;
			fuseCell.isUnlocked = DataHandler<UserDataHandler>.Instance.GameUserData.userLevel >= config.UnlockUserLevel;
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);
			chestProgressNode = (ChestProgressNode)GetChild("chestProgressNode");
			refreshTimeNode = (ExchangeTradeRefreshTimeNode)GetChild("refreshTimeNode");
			list = (GList)GetChild("list");
		}
	}
}
