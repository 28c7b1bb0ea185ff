using System;
using System.Collections.Generic;
using GameLib.NotificationCenter;

/// <summary>
/// The player's food, the "food" table: {"main": {id: {id, count}}}. FoodDataReloadAll is posted
/// when the table changes.
/// </summary>
public class FoodDataHandler : DataHandler<FoodDataHandler>
{
	public const string DataReloadAll = "FoodDataReloadAll";

	private readonly Dictionary<int, FoodData> _foodDatas = new Dictionary<int, FoodData>();

	protected override void OnInit()
	{
		_tableName = "food";
	}

	protected override void OnLoadUserData()
	{
		foreach (KeyValuePair<string, object> kvp in _userData.dictionaryValue("main") ?? new Dictionary<string, object>())
		{
			FoodData data = _foodDatas.objectValue(kvp.Key.toInt());
			if (data == null)
			{
				data = new FoodData();
				_foodDatas[kvp.Key.toInt()] = data;
			}
			data.ReloadData(kvp.Value.toDictionary());
		}
		NotificationCenter.Default.Post(DataReloadAll);
	}

	/// <summary>
	/// The foods that match.
	/// </summary>
	public List<FoodData> GetFoodDatas(Predicate<FoodData> match)
	{
		return new List<FoodData>(_foodDatas.Values).FindAll(match);
	}
}
