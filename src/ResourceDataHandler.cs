/*
 * Keeps one ResourceData per resource id, filled from the "resource" table on each user-data load.
 * A load reuses the cached object for an id, so holders see new counts.
 */
using System.Collections.Generic;
using GameLib.NotificationCenter;

/// <summary>
/// The player's resources, the "resource" table: {"main": {id: {id, count}}}. Each resource that
/// changes is posted with ResourceDataReload.
/// </summary>
public class ResourceDataHandler : DataHandler<ResourceDataHandler>
{
	public const string DataReload = "ResourceDataReload";

	private readonly Dictionary<int, ResourceData> _resources = new Dictionary<int, ResourceData>();

	protected override void OnInit()
	{
		_tableName = "resource";
	}

	protected override void OnLoadUserData()
	{
		// With no "main" the loop is empty, nothing is posted, and cached resources stay, since
		// none is ever removed.
		foreach (KeyValuePair<string, object> kvp in _userData.dictionaryValue("main") ?? new Dictionary<string, object>())
		{
			ResourceData data = GetCacheData(kvp.Key.toInt());
			if (data == null)
			{
				data = new ResourceData();
				_resources[kvp.Key.toInt()] = data;
			}
			data.ReloadData(kvp.Value.toDictionary());
			NotificationCenter.Default.Post(DataReload, null, data);
		}
	}

	public ResourceData GetCacheData(int id)
	{
		ResourceData data;
		_resources.TryGetValue(id, out data);
		return data;
	}

	public bool CheckEnough(int id, long count)
	{
		ResourceData data = GetCacheData(id);
		// An id never loaded counts as not enough, even for a count of 0.
		return data != null && data.Count >= count;
	}
}
