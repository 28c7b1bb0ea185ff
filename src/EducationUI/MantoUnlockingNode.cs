using FairyGUI;

namespace EducationUI
{
	/// <summary>
	/// A manto whose unlock is under way: the time left, counted down while reload is called.
	/// </summary>
	public class MantoUnlockingNode : GComponent
	{
		public const string URL = "ui://i5c3g3lsmunlk0";

		public GTextField timeLabel;

		/// <summary>
		/// NoCountDown once the unlock's time has run out.
		/// </summary>
		public ReduceTimeStatus reduceTimeStatus
		{
			get { return _mantoData != null && _mantoData.UnlockRemainingTime > 0 ? ReduceTimeStatus.CountDown : ReduceTimeStatus.NoCountDown; }
		}

		private MantoData _mantoData;

		public MantoData MantoData
		{
			get { return _mantoData; }
			set
			{
				_mantoData = value;
				if (_mantoData != null)
				{
					reload();
				}
			}
		}

		public void reload()
		{
			int remainTime = _mantoData.UnlockRemainingTime;
			timeLabel.text = DateTimeFormatter.Default.GetFormatString(remainTime > 0 ? remainTime : 0);
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);
			timeLabel = (GTextField)GetChild("timeLabel");
		}
	}
}
