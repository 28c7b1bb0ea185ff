/*
 * Shows a trade's id. Only on the delete page does a click toggle the button's selection and
 * report the new state, together with the trade, through OnSelected.
 */
using FairyGUI;

namespace EducationUI
{
	/// <summary>
	/// A trade's cell: its id; on the delete page a click selects or unselects it and tells
	/// OnSelected.
	/// </summary>
	public class TradeCellNode : GButton
	{
		public const string URL = "ui://i5c3g3lstrcel0";

		private TradeData _tradeData;

		public event OnTradeSelected OnSelected;

		public Controller page;

		public GTextField idLabel;

		public TradeData TradeData
		{
			get { return _tradeData; }
			set
			{
				_tradeData = value;
				idLabel.text = value.Id.toString();
			}
		}

		public string Page
		{
			get { return page.selectedPage; }
			set { page.selectedPage = value; }
		}

		public bool Selected
		{
			get { return selected; }
			set { selected = value; }
		}

		public override void ConstructFromResource()
		{
			base.ConstructFromResource();
			// The handler is added once at construction; ClickEvent reads Page, so page must
			// already be bound by ConstructFromXML.
			onClick.Add(ClickEvent);
		}

		private void ClickEvent()
		{
			if (Page != "delete")
				return;
			// Selected wraps the button's own selected flag: a click on the delete page turns
			// false into true, then raises OnSelected(true, trade).
			Selected = !Selected;
			// Without subscribers the toggle still happens, but nothing is told.
			if (OnSelected != null)
				OnSelected(Selected, _tradeData);
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);
			page = GetController("page");
			idLabel = (GTextField)GetChild("idLabel");
		}
	}
}
