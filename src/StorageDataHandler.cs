/*
 * Keeps storage configs and the player's storage data in two dictionaries keyed by integer storage
 * id, filled from the "config" section of the loaded config and the "main" section of the user
 * data. OnInit must run first: it creates both dictionaries and sets the config file and table
 * names. Type strings map to ids "resource" 1, "ore" 2, and both "complex" and "material" 3.
 * Server pushes go through SetCacheData, which reloads cached entries, writes them back into the
 * user data, saves and posts a reload notification. Upgrades are checked locally, then sent as a
 * websocket request whose handler applies the changed objects and posts the result.
 */
using System.Collections.Generic;

using UnityEngine;

using GameHTTP;

using GameLib.NotificationCenter;

internal sealed class StorageDataHandler : DataHandler<StorageDataHandler>
{
	private Dictionary<int, StorageConfig> _storageConfigs;
	private Dictionary<int, StorageData> _storageDatas;

	
	protected override void OnInit()
	{
		_storageConfigs = new Dictionary<int, StorageConfig>();
		_storageDatas = new Dictionary<int, StorageData>();

		_configRelativeURL = "storage.json";
		_tableName = "storage";
	}

	
	public override void CleanCacheData()
	{
		// Each entry gets CleanMantoCollect before the dictionary is cleared.
		foreach ( KeyValuePair<int, StorageData> pair in _storageDatas ) 
		{
			pair.Value.CleanMantoCollect();
		}
		
		_storageDatas.Clear();
	}

	protected override void OnLoadConfig( TextAsset textAsset )
	{
		base.OnLoadConfig( textAsset );
		_storageConfigs.Clear();
		// The default is null, so the config must contain a "config" dictionary for the loop below
		// to run.
		Dictionary<string, object> configs = DictionaryConvert.dictionaryValue( _config, "config", null );
		foreach ( KeyValuePair<string, object> pair in configs ) 
		{
			StorageConfig config = new StorageConfig();
			// Add throws if two keys convert to the same int, so keys must be unique after
			// conversion.
			_storageConfigs.Add( pair.Key.toInt(), config );
			config.ReloadConfig( pair.Value.toDictionary() );
		}
	}
	
	protected override void OnLoadUserData()
	{
		_storageDatas.Clear();
		Dictionary<string, object> datas = DictionaryConvert.dictionaryValue( _userData, "main", null );
		foreach ( KeyValuePair<string, object> pair in datas ) 
		{
			StorageData data = new StorageData();
			_storageDatas.Add( pair.Key.toInt(), data );
			// The entry is looked up again by key, giving the same dictionary as pair.Value.
			data.ReloadData( DictionaryConvert.dictionaryValue( datas, pair.Key, null ) );
		}
	}
	
	public StorageData GetCacheData( int storageId )
	{
		// Returns null when the id has not been loaded.
		return _storageDatas.objectValue( storageId, ( StorageData )null );
	}
	
	public StorageData GetStorageData( string type )
	{
		if( type == "resource" ) return GetCacheData( 1 );
		if( type == "ore" ) return GetCacheData( 2 );
		if( type == "complex" ) return GetCacheData( 3 );
		if( type == "material" ) return GetCacheData( 3 );
		return null;
	}

	public StorageConfig GetCacheConfig( int storageId )
	{
		return _storageConfigs.objectValue( storageId, ( StorageConfig )null );
	}
	
	public StorageConfig GetCacheConfig( string type )
	{
		if( type == "resource" ) return GetCacheConfig( 1 );
		if( type == "ore" ) return GetCacheConfig( 2 );
		if( type == "complex" ) return GetCacheConfig( 3 );
		if( type == "material" ) return GetCacheConfig( 3 );
		return null;
	}

	public void StashCurrentCount()
	{
		foreach ( KeyValuePair<int, StorageData> pair in _storageDatas ) 
		{
			StorageData data = pair.Value;
			// Snapshots RealCurrent into StashCurrent for every loaded storage, so a later count
			// can be compared with this one.
			data.StashCurrent = data.RealCurrent; 
		}
	}
	
	public ServerErrorCode isStorageFull( int storageId )
	{
		StorageData data = GetCacheData( storageId );
		// The id must be loaded, as the result is used without a null check. With RealCurrent 100
		// and Limit 100, the storage counts as full.
		if( data.RealCurrent >= data.Limit ) return ServerErrorCode.STORAGE_REACH_LIMIT;
		return ServerErrorCode.NO_ERROR;
	}
	
	public override void SetCacheData( object userData )
	{
		Dictionary<string, object> data = userData.toDictionary( null );
		// An empty payload returns here, with no save and no notification.
		if( data.isEmpty() ) return;
		
		Dictionary<string, object> datas = DictionaryConvert.dictionaryValue( data, "main", null );
		Dictionary<string, object> cacheDatas = DictionaryConvert.dictionaryValue( _userData, "main", null );
		
		foreach( KeyValuePair<string,object> pair in datas )
		{
			string key = pair.Key;
			Dictionary<string, object> record = pair.Value.toDictionary( null );	

			// Only ids already loaded can be updated, since a missing id yields null.
			StorageData storageData = GetCacheData( key.toInt() );
			storageData.ReloadData( record );
			
			// Writing the reloaded Data back into the cached "main" section lets SaveUserData
			// persist the merged state.
			cacheDatas[ key ] = storageData.Data;
		}	
		
		SaveUserData();
		NotificationCenter.Default.Post( StorageNotification.DataReload );
	}
	#region Resource Get List API
	public List<ObjectData> GetOreList()
	{
		List<ObjectData> list = new List<ObjectData>();
		ExtendDictionary<int, OreData> ores = DataHandler<OreDataHandler>.Instance.Ores;
		foreach( OreData data in ores.ToValues )
		{
			// Only ores with a positive count are listed.
			if( data.count > 0 ) list.Add( data.GetObjectData );
		}
		return list;
	}
	
	public List<ObjectData> GetProductList()
	{
		List<ObjectData> list = new List<ObjectData>();
		ExtendDictionary<int, ComplexData> products = DataHandler<ComplexDataHandler>.Instance.Complexs;
		ExtendDictionary<int, MaterialData> materials = DataHandler<MaterialDataHandler>.Instance.materialDatas;
		// Complex items are listed before materials, and each list skips items with a count of
		// zero.
		foreach( ComplexData data in products.ToValues )
		{
			if( data.count > 0 ) list.Add( data.GetObjectData );
		}
		foreach( MaterialData data in materials.ToValues )
		{
			if( data.count > 0 ) list.Add( data.GetObjectData );
		}
		return list;
	}
	#endregion
	
	#region Upgrade storage data query
	public int GetMaxStorageLevel( int storageId )
	{
		return GetCacheConfig( storageId ).MaxLevel;
	}
	public List<ObjectKeyCount>	GetUpgradeNeed( int storageId )
	{
		StorageData data = GetCacheData( storageId );
		return ConfigHandler<CostDataHandler>.Instance.GetCostList( data.UnlockCostId );
	}
	
	public List<ObjectKeyCount> GetLackMaterial( int storageId )
	{
		StorageData data = GetCacheData( storageId );
		return ConfigHandler<ObjectDataHandler>.Instance.GetLackCountList( data.UnlockCostId, false );
	}

	public bool IsEnoughToUpgrade( int storageId )
	{
		StorageData data = GetCacheData( storageId );
		int maxLevel = GetMaxStorageLevel( storageId );
		// At max level an upgrade is never possible, whatever materials are held.
		if( data.Level == maxLevel ) return false;
		List<ObjectKeyCount>	lackList = GetLackMaterial( storageId );
		foreach( ObjectKeyCount keyCount in lackList )
		{
			// Any positive shortfall means the upgrade cannot be paid from materials alone.
			if( keyCount.Count > 0 ) return false;
		}
		return true;
	}

	public long GetDollarNeed( int storageId )
	{
		List<ObjectKeyCount>	lackList = GetLackMaterial( storageId );
		long needDollar = 0L;
		foreach( ObjectKeyCount keyCount in lackList )
		{
			int fid = ConfigHandler<ObjectDataHandler>.Instance.GetObjectConfig( keyCount.Key ).Fid;
			int materialCostId = DataHandler<MaterialDataHandler>.Instance.GetMaterialCostId( fid );
			// Each missing item is priced by the first cost of its material cost id. For example,
			// lacking 3 of an item whose first cost is 50 adds 150.
			needDollar += ConfigHandler<CostDataHandler>.Instance.GetFirstCost( materialCostId ).Count * keyCount.Count;
		}
		return needDollar;
	}
	
    public const string WebSocketModuleStorage      = "Storage";
    public const string WebSocketActionUpgrade      = "upgrade";
	/// <summary>
	/// Local checks return their error at once. NO_ERROR only means the request was sent; the
	/// outcome arrives later through the handler.
	/// </summary>
	public ServerErrorCode WebUpgradeStorage( int storageId, bool isUsingDollar )
	{
		StorageData data = DataHandler<StorageDataHandler>.Instance.GetCacheData( storageId );
		int maxLevel = GetMaxStorageLevel( storageId );
		if( data.Level >= maxLevel ) return ServerErrorCode.STORAGE_TOP_LEVEL;
	
		ServerErrorCode isEnough = ConfigHandler<ObjectDataHandler>.Instance.CheckEnough( GetUpgradeNeed( storageId ) );
		long needDollar = 0L;
		// On a shortfall, dollars cover the missing materials only when isUsingDollar is set;
		// otherwise the material check's own code is returned.
		if( isEnough != ServerErrorCode.NO_ERROR )
		{
			if( isUsingDollar )
			{
				needDollar = GetDollarNeed( storageId );
				if( DataHandler<ResourceDataHandler>.Instance.CheckEnough( ResourceType.Dollar, needDollar ) == false )
					return ServerErrorCode.DOLLAR_NOT_ENOUGH;
			}
			else
			{
				return isEnough;
			}
		}
		
		WebSocketRequest request = WebSocketRequest.CreateRequest( WebSocketModuleStorage, WebSocketActionUpgrade, new OnResponse( WebUpgradeStorageHandler ) );
		request.SetParams( "storageId", storageId );
		request.SetParams( "isUsingDollar", isUsingDollar );
		// needDollar rides on the request so the handler can log the spend; it stays 0 when
		// materials suffice.
		request.userData = needDollar;
		request.RequestStart();
		return ServerErrorCode.NO_ERROR;
	}
	
	private void WebUpgradeStorageHandler( HTTPRequest	request, HTTPMessage response )
	{	
		if( response.ErrorCode == ServerErrorCode.NO_ERROR )
		{
			Dictionary<string, object> data = response.Data.toDictionary( null );
			Dictionary<string, object> changeObject = DictionaryConvert.dictionaryValue( data, "changeObject", null );
			ConfigHandler<ModuleManager>.Instance.SetObjects( changeObject );
			long needDollar = request.userData.toLong( 0 );
			// Spending is logged only when dollars were actually needed.
			if( needDollar > 0 )
			{
				int storageId = DictionaryConvert.intValue( request.Params, "storageId", 0 );
				DataHandler<StatisticDataHandler>.Instance.LogStorageSpendVirtualCurrencyEvent( storageId, ResourceType.dollar, needDollar );
			}
		}
	
		// Posted on success and on failure alike, with the request and response, so listeners see
		// every result.
		NotificationCenter.Default.Post( StorageNotification.UpgradeStorageResult, request, response );
	}
	
	#endregion
	
}
