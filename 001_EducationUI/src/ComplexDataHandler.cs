using System.Collections.Generic;

/// <summary>
/// The player's complexes, the "complex" table: {"main": {id: {id, count}}}.
/// </summary>
public class ComplexDataHandler : DataHandler<ComplexDataHandler>
{
	public ExtendDictionary<int, ComplexData> Complexs { get; private set; }

	protected override void OnInit()
	{
		Complexs = new ExtendDictionary<int, ComplexData>();
		_tableName = "complex";
	}

	protected override void OnLoadUserData()
	{
		foreach (KeyValuePair<string, object> kvp in _userData.dictionaryValue("main") ?? new Dictionary<string, object>())
		{
			ComplexData data = Complexs.objectValue(kvp.Key.toInt());
			if (data == null)
			{
				data = new ComplexData();
				Complexs[kvp.Key.toInt()] = data;
			}
			data.ReloadData(kvp.Value.toDictionary());
		}
	}
}
