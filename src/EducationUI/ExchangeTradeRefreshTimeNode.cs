/*
 * Displays the time left until the exchange group's next refresh, using a formatter created in
 * Awake and disposed in OnDestroy. The label updates as soon as the node enters the stage, then
 * every second from a repeating timer that is removed when it leaves, so the countdown ticks only
 * while shown.
 */
using FairyGUI;
using FairyGUI.Utils;
using Object = System.Object;

namespace EducationUI
{
	public class ExchangeTradeRefreshTimeNode:GComponent
	{
		private DateTimeFormatter _dateTimeFormatter;

		public GImage bg;
		public GTextField refreshLabel;
		public GTextField timeLabel;
		public const string URL = "ui://i5c3g3lskbf9adinu";

		public ExchangeTradeRefreshTimeNode()
		{
		}

		public static ExchangeTradeRefreshTimeNode CreateInstance()
		{
			return (ExchangeTradeRefreshTimeNode)UIPackage.CreateObject("EducationUI", "ExchangeTradeRefreshTimeNode");
		}

		override public void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			bg = (GImage)GetChildAt(0);
			refreshLabel = (GTextField)GetChildAt(1);
			timeLabel = (GTextField)GetChildAt(2);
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
			onAddedToStage.Add(AddedToStage);
			onRemovedFromStage.Add(RemovedFromStage);
			_dateTimeFormatter = DateTimeFormatter.CreateFormatter(DateTimeFormatMaxUnit.Auto, DateTimeFormatType.Normal, 2);
		}

		private void AddedToStage()
		{
			ReloadTimeLabel();
			// Interval of one second with repeat count 0, which Timers treats as repeating until
			// removed.
			Timers.inst.Add(1,0,ReloadTimeLabel);
		}

		private void RemovedFromStage()
		{
			Timers.inst.Remove(ReloadTimeLabel);
		}

		private void OnDestroy()
		{
			// Also removed here in case the node is disposed while still on stage.
			Timers.inst.Remove(ReloadTimeLabel);
			onAddedToStage.Remove(AddedToStage);
			onRemovedFromStage.Remove(RemovedFromStage);
			_dateTimeFormatter.Dispose();
			_dateTimeFormatter = null;
		}

		private void ReloadTimeLabel(Object param = null)
		{
			timeLabel.text = _dateTimeFormatter.GetFormatString(DataHandler<TradeDataHandler>.Instance.exchangeGroupNextRefreshRemainTime);
		}
	}
}
