using System.Collections.Generic;

/// <summary>
/// The player's challenges, the "challenge" table: {"main": {id: {id, hasReward}}}. So far only
/// what the main screen's side entries ask.
/// </summary>
public class ChallengeDataHandler : DataHandler<ChallengeDataHandler>
{
	protected override void OnInit()
	{
		_tableName = "challenge";
	}

	/// <summary>
	/// A challenge's reward waits to be taken.
	/// </summary>
	public bool CheckHasReward()
	{
		foreach (KeyValuePair<string, object> kvp in _userData.dictionaryValue("main") ?? new Dictionary<string, object>())
		{
			if (kvp.Value.toDictionary().boolValue("hasReward"))
				return true;
		}
		return false;
	}
}
