using System.Collections.Generic;

/// <summary>
/// The config of every object of the game (object.json): {"config": {key: {key, type, fid, title,
/// desc, tips, url, showUrl}}}, looked up by key or by type and fid. Checks a cost against what the
/// player holds of each object.
/// </summary>
public class ObjectDataHandler : ConfigHandler<ObjectDataHandler>
{
	private readonly Dictionary<string, ObjectData> _objectDatas = new Dictionary<string, ObjectData>();

	private readonly Dictionary<string, Dictionary<long, ObjectData>> _objectDatasByType = new Dictionary<string, Dictionary<long, ObjectData>>();

	/// <summary>
	/// The code of a shortage of these objects; any other object gives OBJECT_NOT_ENOUGH.
	/// </summary>
	private static readonly Dictionary<string, ServerErrorCode> _notEnoughCodes = new Dictionary<string, ServerErrorCode>
	{
		{ ResourceType.gold, ServerErrorCode.GOLD_NOT_ENOUGH },
		{ ResourceType.dollar, ServerErrorCode.DOLLAR_NOT_ENOUGH },
		{ ResourceType.exp, ServerErrorCode.EXP_NOT_ENOUGH },
	};

	protected override void OnInit()
	{
		_configRelativeURL = "object.json";
	}

	protected override void OnLoadConfig()
	{
		_objectDatas.Clear();
		_objectDatasByType.Clear();
		foreach (KeyValuePair<string, object> kvp in _config.dictionaryValue("config"))
		{
			ObjectData data = new ObjectData();
			data.ReloadConfig(kvp.Value.toDictionary());
			_objectDatas[kvp.Key] = data;
			Dictionary<long, ObjectData> ofType;
			if (!_objectDatasByType.TryGetValue(data.Type, out ofType))
			{
				ofType = new Dictionary<long, ObjectData>();
				_objectDatasByType[data.Type] = ofType;
			}
			ofType[data.Fid] = data;
		}
	}

	public ObjectData GetObjectConfig(string key)
	{
		return key == null ? null : _objectDatas.objectValue(key);
	}

	public ObjectData GetObjectConfig(string type, long id)
	{
		Dictionary<long, ObjectData> ofType;
		return _objectDatasByType.TryGetValue(type, out ofType) ? ofType.objectValue(id) : null;
	}

	/// <summary>
	/// The objects of that type look up their player's data again on the next read.
	/// </summary>
	public void CleanDataByType(string type)
	{
		Dictionary<long, ObjectData> ofType;
		if (_objectDatasByType.TryGetValue(type, out ofType))
		{
			foreach (ObjectData data in ofType.Values)
				data.CleanCache();
		}
	}

	/// <summary>
	/// Each amount times the multiple, in a new list.
	/// </summary>
	public List<ObjectKeyCount> MultiplyObjectConfig(List<ObjectKeyCount> list, int multiple)
	{
		return list.ConvertAll(x => new ObjectKeyCount(x.Key, x.Count * multiple));
	}

	/// <summary>
	/// NO_ERROR when the player holds every amount of the cost, else the shortage code of the first
	/// object short.
	/// </summary>
	public ServerErrorCode CheckEnough(List<ObjectKeyCount> cost)
	{
		foreach (ObjectKeyCount keyCount in cost)
		{
			if (GetLackCount(keyCount) > 0)
				return _notEnoughCodes.objectValue(keyCount.Key, ServerErrorCode.OBJECT_NOT_ENOUGH);
		}
		return ServerErrorCode.NO_ERROR;
	}

	public ServerErrorCode CheckEnough(ObjectKeyCount cost)
	{
		return CheckEnough(new List<ObjectKeyCount> { cost });
	}

	/// <summary>
	/// The cost as its raw list of {key, count} records.
	/// </summary>
	public ServerErrorCode CheckEnough(List<object> cost)
	{
		return CheckEnough(cost.ConvertAll(x => new ObjectKeyCount(x.toDictionary())));
	}

	public ServerErrorCode CheckEnough(int costId)
	{
		return CheckEnough(ConfigHandler<CostDataHandler>.Instance.GetCostList(costId));
	}

	/// <summary>
	/// How much of each object of the cost the player lacks: every object of the cost, or with
	/// onlyLacking only those short.
	/// </summary>
	public List<ObjectKeyCount> GetLackCountList(int costId, bool onlyLacking)
	{
		List<ObjectKeyCount> lackList = new List<ObjectKeyCount>();
		foreach (ObjectKeyCount keyCount in ConfigHandler<CostDataHandler>.Instance.GetCostList(costId))
		{
			long lack = GetLackCount(keyCount);
			if (lack > 0 || !onlyLacking)
				lackList.Add(new ObjectKeyCount(keyCount.Key, lack));
		}
		return lackList;
	}

	/// <summary>
	/// An object the player holds none of (or that has no count) lacks the whole amount.
	/// </summary>
	public long GetLackCount(ObjectKeyCount keyCount)
	{
		ObjectData data = GetObjectConfig(keyCount.Key);
		IObjectCount held = data == null ? null : data.numerableInst;
		return held == null ? keyCount.Count : held.GetLackCount(keyCount.Count);
	}
}
