using System.Collections.Generic;

/// <summary>
/// One foreman of a player: its grade (stars) and the config of its kind. Written so far for the
/// teams shown in league rows.
/// </summary>
public class ForemanData : IReloadData
{
	private readonly Dictionary<string, object> _data = new Dictionary<string, object>();

	public Dictionary<string, object> Data
	{
		get { return _data; }
	}

	public int Grade { get; private set; }

	public ForemanConfig ConfigData { get; private set; }

	public void ReloadData(Dictionary<string, object> data)
	{
		if (data.isEmpty())
			return;
		_data.addEntriesFromDictionary(data);
		Grade = _data.intValue("grade");
		ConfigData = new ForemanConfig(_data.intValue("configId"));
	}
}
