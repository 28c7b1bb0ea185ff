using System.Collections.Generic;

/// <summary>
/// The player's daily quests, the "dailyQuests" table: {"main": {id: {id, completed, claimed}}}. So
/// far only what the main screen's side entries ask.
/// </summary>
public class DailyQuestsDataHandler : DataHandler<DailyQuestsDataHandler>
{
	protected override void OnInit()
	{
		_tableName = "dailyQuests";
	}

	/// <summary>
	/// A quest is completed and its reward not claimed.
	/// </summary>
	public bool HadCanClaim()
	{
		foreach (KeyValuePair<string, object> kvp in _userData.dictionaryValue("main") ?? new Dictionary<string, object>())
		{
			Dictionary<string, object> quest = kvp.Value.toDictionary();
			if (quest.boolValue("completed") && !quest.boolValue("claimed"))
				return true;
		}
		return false;
	}
}
