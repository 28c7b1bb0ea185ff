using FairyGUI;

namespace EducationUI
{
	/// <summary>
	/// The side entry of the daily quests, whose red point shows while a quest's reward can be
	/// claimed; the quests' screen is not in the slice, so a click opens nothing.
	/// </summary>
	public class DailyQuestsBtn : GButton, IEntryButton
	{
		public const string URL = "ui://i5c3g3lsdw85adify";

		public void Reload(EntryComboBox comboBox)
		{
			GetChild("redPoint").visible = comboBox.redPointFlags["dailyQuestsEntry"] = DataHandler<DailyQuestsDataHandler>.Instance.HadCanClaim();
		}
	}
}
