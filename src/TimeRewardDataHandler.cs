/*
 * Tracks how long the player was away and hands out timed rewards from a protobuf config, chosen
 * by the id of the last activated manto. SetLoginTime must run after the config loads and before
 * DoPlayReward. It stores login times in PlayerPrefs and, after a first login or a long enough
 * absence, starts the high tier from index 0. DoPlayReward walks the high-tier list once, then
 * cycles the low-tier list, saving the next index each time. Claiming a reward goes to the server
 * as a websocket request; its reply applies changed objects and posts a notification carrying the
 * reward id.
 */
using UnityEngine;
using GameLib.NotificationCenter;

public class TimeRewardNotification
{
    public const string GetRewardResult = "TimeRewardGetRewardNotification";
    public const string TimeRewardHidden = "TimeRewardHiddenNotification";
}

public sealed class TimeRewardDatahandler : DataHandler<TimeRewardDatahandler>
{
    private TimeRewardConfigRoot _configRoot;
    /// <summary>
    /// PlayerPrefs keys for the last login time and the next reward index.
    /// </summary>
    public const string TimeRewardLoginTimeKey = "timeRewardLoginTime";
    public const string TimeRewardIndexKey = "timeRewardIndex";
    public const string WebSocketModuleTimeReward = "TimeReward";
    public const string WebSocketActionGetReward = "getReward";

    public int LastLoginTime;
    public int LoginTime;
    public int LastTimeRewardIndex;
    /// <summary>
    /// Stays false unless SetLoginTime saw a first login or a long absence, so otherwise rewards
    /// come from the low tier.
    /// </summary>
    private bool _inHighReward;
    public float TimeRewardDelay;
    
    protected override void OnInit()
    {
        _configRelativeURL = "timeReward.bytes";
        isProtobuf = true;
    }

    public override void CleanCacheData()
    {
    }

    protected override void OnLoadConfig(TextAsset textAsset)
    {
        base.OnLoadConfig(textAsset);
        // The protobuf root is parsed from the raw bytes of the TextAsset.
        _configRoot = TimeRewardConfigRoot.Parser.ParseFrom(textAsset.bytes);
    }

    public void SetLoginTime()
    {
        // GetInt returns 0 when the key is missing, which marks a first login; using the current
        // time then makes the offline duration zero.
        var lastLoginTime = PlayerPrefs.GetInt(TimeRewardLoginTimeKey);
        //first login
        if (lastLoginTime == 0)
        {
            lastLoginTime = NTPManger.Instance.time;
        }

        LastLoginTime = lastLoginTime;
        LoginTime = NTPManger.Instance.time;
        // Stores this login's time so the next launch measures the absence from now.
        PlayerPrefs.SetInt(TimeRewardLoginTimeKey, NTPManger.Instance.time);
        PlayerPrefs.Save();

        LastTimeRewardIndex = PlayerPrefs.GetInt(TimeRewardIndexKey);
        
        var offlineDuration = LoginTime - LastLoginTime;
        // Example: OfflineTime 3600, last login 1000, now 5000 gives an offline duration of 4000,
        // which is at least 3600, so the tiers restart. The second test catches a first login,
        // where LastLoginTime was just set to the current time.
        if (offlineDuration >= _configRoot.Common.OfflineTime || LastLoginTime == NTPManger.Instance.time)
        {
            LastTimeRewardIndex = 0;
            TimeRewardDelay = 0;
            _inHighReward = true;
        }
    }

    public TimeRewardConfig GetTimeRewardConfig()
    {
        var lastActivateMantoData = MantoDataHandler.Instance.LastActivateMantoData;

        // Returns the first config whose inclusive manto id range contains the last activated
        // manto's id, or null if none does.
        foreach (var conf in _configRoot.Config)
        {
            if (lastActivateMantoData.config.Id >= conf.Value.MinMantoId &&
                lastActivateMantoData.config.Id <= conf.Value.MaxMantoId)
            {
                return conf.Value;
            }
        }

        return null;
    }

    public TimeRewardData DoPlayReward()
    {
        // Returns null when the system is locked or no config matches; the index is not advanced
        // in either case.
        if (!UnlockSystemDataHandler.Instance.isSystemUnlocked("timeReward"))
        {
            return null;
        }

        var config = GetTimeRewardConfig();
        if (config == null)
        {
            return null;
        }

        TimeRewardData timeRewardData = null;

        // The high tier is left once each of its rewards has been given; after that the low tier
        // is used until the next long absence.
        if (_inHighReward && LastTimeRewardIndex >= config.HighRewardIds.Count)
        {
            _inHighReward = false;
            LastTimeRewardIndex = 0;
        }

        if (_inHighReward)
        {
            if (LastTimeRewardIndex > config.HighRewardIds.Count)
            {
                LastTimeRewardIndex = 0;
            }

            timeRewardData =
                RepeatedFieldConvert.objectValue<TimeRewardData>(config.HighRewardIds, LastTimeRewardIndex);
        }
        else
        {
            // In the low tier the index wraps to 0 past the end of the list, so with 3 low rewards
            // the indexes run 0, 1, 2, 0.
            if (LastTimeRewardIndex >= config.LowRewardIds.Count)
            {
                LastTimeRewardIndex = 0;
            }

            timeRewardData =
                RepeatedFieldConvert.objectValue<TimeRewardData>(config.LowRewardIds, LastTimeRewardIndex);
        }

        // The index is advanced and saved after every reward handed out, so the next call and the
        // next launch continue from here.
        LastTimeRewardIndex++;
        PlayerPrefs.SetInt(TimeRewardIndexKey, LastTimeRewardIndex);
        PlayerPrefs.Save();

        return timeRewardData;
    }

    public ServerErrorCode WebRewardGetReward(int rewardId)
    {
        var request = GameHTTP.WebSocketRequest.CreateRequest(WebSocketModuleTimeReward, WebSocketActionGetReward,
            WebRewardGetRewardHandler);
        request.SetParams("rewardId", rewardId);
        request.RequestStart();
        // Returns NO_ERROR at once; the real outcome arrives later in WebRewardGetRewardHandler.
        return ServerErrorCode.NO_ERROR;
    }

    private void WebRewardGetRewardHandler(GameHTTP.HTTPRequest request, GameHTTP.HTTPMessage response)
    {
        // Failed responses are ignored: no objects are applied and no notification is posted.
        if (response.ErrorCode == ServerErrorCode.NO_ERROR)
        {
            var data = response.Data.toDictionary();
            var changeObject = DictionaryConvert.dictionaryValue(data, "changeObject");
            
            ModuleManager.Instance.SetObjects(changeObject);
            // The reward id is read back from the request's params, not the response, and posted
            // as the notification's payload.
            var rewardId = DictionaryConvert.intValue(request.Params, "rewardId");
            NotificationCenter.Default.Post(TimeRewardNotification.GetRewardResult, null, rewardId);
        }
    }

}
