using System;
using System.Collections.Generic;

/// <summary>
/// The player's foremen, the "foreman" table: {"main": {id: ForemanData record}}.
/// </summary>
public class ForemanDataHandler : DataHandler<ForemanDataHandler>
{
	private readonly Dictionary<int, ForemanData> _foremanDatas = new Dictionary<int, ForemanData>();

	protected override void OnInit()
	{
		_tableName = "foreman";
	}

	protected override void OnLoadUserData()
	{
		foreach (KeyValuePair<string, object> kvp in _userData.dictionaryValue("main") ?? new Dictionary<string, object>())
		{
			ForemanData data = GetCacheData(kvp.Key.toInt());
			if (data == null)
			{
				data = new ForemanData();
				_foremanDatas[kvp.Key.toInt()] = data;
			}
			data.ReloadData(kvp.Value.toDictionary());
		}
	}

	public ForemanData GetCacheData(int foremanId)
	{
		return _foremanDatas.objectValue(foremanId);
	}

	/// <summary>
	/// The foreman working on that manto; null when none is.
	/// </summary>
	public ForemanData GetForemanByMantoId(int mantoId)
	{
		foreach (ForemanData data in _foremanDatas.Values)
		{
			if (data.MantoId == mantoId)
				return data;
		}
		return null;
	}

	/// <summary>
	/// The foremen working on no manto.
	/// </summary>
	public List<ForemanData> GetFreeForemans()
	{
		return GetForemanList(x => x.MantoId == 0);
	}

	/// <summary>
	/// The foremen that match.
	/// </summary>
	public List<ForemanData> GetForemanList(Predicate<ForemanData> match)
	{
		return new List<ForemanData>(_foremanDatas.Values).FindAll(match);
	}
}
