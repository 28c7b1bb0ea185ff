using System.Collections.Generic;

/// <summary>
/// The player's state of one questionnaire: its record in the "questionnaire" table's "main",
/// keyed by the questionnaire id. getReward is set once the answer was posted and rewarded.
/// </summary>
public class QuestionnaireData : IReloadData
{
	public int questionnaireId;

	public bool getReward;

	private readonly Dictionary<string, object> _data = new Dictionary<string, object>();

	public Dictionary<string, object> Data
	{
		get { return _data; }
	}

	public void ReloadData(Dictionary<string, object> data)
	{
		if (DictionaryConvert.isEmpty(data))
			return;
		DictionaryConvert.addEntriesFromDictionary(_data, data);
		getReward = DictionaryConvert.boolValue(_data, "getReward");
	}
}
