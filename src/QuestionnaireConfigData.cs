using System.Collections.Generic;

/// <summary>
/// One questionnaire of the config; the answers it offers are in the config's "answers" table.
/// </summary>
public class QuestionnaireConfigData
{
	private readonly Dictionary<string, object> _data = new Dictionary<string, object>();

	public Dictionary<string, object> Data
	{
		get { return _data; }
	}

	public void ReloadData(Dictionary<string, object> data, Dictionary<string, object> config)
	{
		if (DictionaryConvert.isEmpty(data))
			return;
		DictionaryConvert.addEntriesFromDictionary(_data, data);
	}
}
