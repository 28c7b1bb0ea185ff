using System.Collections.Generic;
using FairyGUI;

namespace TransitionUI
{
	/// <summary>
	/// A foreman of a team on the pre-fight card: its head and level.
	/// </summary>
	public class CowboyInfoNode : GComponent
	{
		public GLoader headIcon;
		public GTextField levelLabel;
		public const string URL = "ui://bioigd0scwinnd1";

		/// <summary>
		/// foreman is the foreman's record, {id, configId, level, ...}.
		/// </summary>
		public void reload(Dictionary<string, object> foreman)
		{
			ForemanData foremanData = new ForemanData();
			foremanData.ReloadData(foreman);
			headIcon.url = foremanData.ConfigData.HeadUrl;
			levelLabel.text = foremanData.Level.toString();
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);
			headIcon = (GLoader)GetChildAt(0);
			levelLabel = (GTextField)GetChildAt(1);
		}
	}
}
