/*
 * Keeps one StealData per friend, taken from the "main" section of the user data and keyed by the
 * friend id as a string, plus the two rates from the steal config. OnLoadUserData rebuilds the map
 * and creates "main" when it is missing. SetCacheData updates the entries from an incoming "main"
 * and writes each entry's Data back into the stored section. It then saves if asked and posts
 * DataReload.
 */
using System.Collections.Generic;
using GameLib.NotificationCenter;

public class StealNotification {
    public const string DataReload = "StealDataReload";
}

internal sealed class StealDataHandler : DataHandler<StealDataHandler> {
    public const string WebSocketModuleSteal = "Steal";

    private Dictionary<string, StealData> _stealDatas;

    public StealDataHandler() {
        _stealDatas = new Dictionary<string, StealData>();
        _configRelativeURL = "steal.json";
        _tableName = "steal";
        LoadConfig();
    }

    public float stealRate {
        get;
        private set;
    }

	public float singleStealRate {
		get ;
		private set;
	}

    protected override void OnLoadConfig() {
        // Both rates are read from the config section of steal.json each time the config loads.
        stealRate = _config.dictionaryValue("config").floatValue("stealRate");
		singleStealRate = _config.dictionaryValue("config").floatValue("singleStealRate");
    }

    protected override void OnLoadUserData() {
        _stealDatas.Clear();
        Dictionary<string, object> checkDatas = _userData.dictionaryValue("main");
		
        if (checkDatas != null) {
            foreach (KeyValuePair<string, object> kvp in checkDatas) {
                int friendId = kvp.Key.toInt();
                GetStealData(friendId, kvp.Value.toDictionary());
            }
        } else {
            _userData["main"] = new Dictionary<string, object>();
        }
    }

    private StealData GetStealData(int friendId, Dictionary<string, object> data){
        StealData stealData = null;
        // An existing object is reused and reloaded, so references held elsewhere see the new
        // values.
        if(!_stealDatas.TryGetValue(friendId.toString(), out stealData)){
            stealData = new StealData();
            stealData.friendId = friendId;
            _stealDatas[friendId.toString()] = stealData;
        }
        stealData.ReloadData(data);
        return stealData;
    }

    public StealData GetCacheData(int friendId) {
        // Returns null for a friend id that has no entry.
        return _stealDatas.objectValue(friendId.toString(), (StealData)null);
    }

    public override void SetCacheData(object userData, bool saveData = true) {
        Dictionary<string, object> datas = userData.toDictionary();
        // Empty input returns at once, with no save and no notification.
        if (datas.isEmpty()) { return; }
        Dictionary<string, object> checkDatas = datas.dictionaryValue("main");
        // Relies on "main" existing in _userData, which OnLoadUserData ensures by creating it when
        // it is absent.
        Dictionary<string, object> cacheData = _userData.dictionaryValue("main");
        
        foreach (KeyValuePair<string, object> kvp in checkDatas) {
            int friendId = kvp.Key.toInt();
            StealData data = GetStealData(friendId, kvp.Value.toDictionary());
            cacheData[friendId.toString()] = data.Data;
        }

        if (saveData) { SaveUserData(); }

        NotificationCenter.Default.Post(StealNotification.DataReload);
    }
}
