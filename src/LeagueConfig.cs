/*
 * Holds one league tier's settings, filled by ReloadData from a key/value dictionary and otherwise
 * left at defaults. ReloadData copies the id, level, name, icon, helicopter count and plunder
 * rate, and keeps the promote, relegation and demotion sub-dictionaries as they are. The reward
 * ids and daily counts are read from those sub-dictionaries again on every property access, and
 * each reward list is requested from RewardDataHandler on every read. IsFirst and IsLast compare
 * the id with the bounds held by LeagueRankDataHandler, and the show flags are their negations.
 */
using System.Collections.Generic;

public class LeagueConfig
{
    public Dictionary<string, object> Data;

    /// <summary>
    /// 排位等级id.
    /// </summary>
    public int LeagueId;

    public int Level;

    /// <summary>
    /// 排位等级名字.
    /// </summary>
    public string LeageueName;

    public string ShowIconName;

    /// <summary>
    /// Resolved through FileUtils on every read, so it follows the ShowIconName of the latest
    /// ReloadData.
    /// </summary>
    public string ResourceUrl
    {
        get
        {
            return SingletonData<FileUtils>.Instance.GetFullPath(ShowIconName);
        }
    }

    /// <summary>
    /// 直升机数量.
    /// </summary>
    public int HelicopterCount;

    /// <summary>
    /// 掠夺倍率.
    /// </summary>
    public float PlunderRate;

    /// <summary>
    /// Stays null when the loaded data has no "promote" key; the id and count getters below still
    /// pass it on, with 0 as the given default.
    /// </summary>
    public Dictionary<string, object> Promote;

    /// <summary>
    /// 排位晋级最终奖励.
    /// </summary>
    public int PromoteFinalRewardId => DictionaryConvert.intValue<string, object>(Promote, "finalRewardId", 0);

    /// <summary>
    /// 每日领取次数限制.
    /// </summary>
    public int PromoteCount => DictionaryConvert.intValue<string, object>(Promote, "count", 0);

    public Dictionary<string, object> Relegation;

    /// <summary>
    /// 排位维持最终奖励.
    /// </summary>
    public int RelegationFinalRewardId => DictionaryConvert.intValue<string, object>(Relegation, "finalRewardId", 0);

    /// <summary>
    /// 每日领取次数限制.
    /// </summary>    
    public int RelegationCount => DictionaryConvert.intValue<string, object>(Relegation, "count", 0);

    public Dictionary<string, object> Demotion;

    /// <summary>
    /// 排位掉落最终奖励.
    /// </summary>
    public int DemotionFinalRewardId => DictionaryConvert.intValue<string, object>(Demotion, "finalRewardId", 0);

    /// <summary>
    /// 每日领取次数限制.
    /// </summary>    
    public int DemotionCount => DictionaryConvert.intValue<string, object>(Demotion, "count", 0);

    /// <summary>
    /// 排位晋级奖励.
    /// </summary>
    public List<ObjectKeyCount> PromoteRewardList
    {
        get
        {
            // An id of 0 is taken as "no reward", so a new empty list is returned and the reward
            // handler is not asked.
            if (PromoteFinalRewardId == 0)
            {
                return new List<ObjectKeyCount>();
            }
            return ConfigHandler<RewardDataHandler>.Instance.GetRewardList(PromoteFinalRewardId);
        }
    }

    /// <summary>
    /// 排位保级奖励.
    /// </summary>
    public List<ObjectKeyCount> RelegationRewardList
    {
        get
        {
            // Same rule as the promote list: reward id 0 gives a new empty list on every call.
            if (RelegationFinalRewardId == 0)
            {
                return new List<ObjectKeyCount>();
            }
            return ConfigHandler<RewardDataHandler>.Instance.GetRewardList(RelegationFinalRewardId);
        }
    }

    /// <summary>
    /// 排位掉落奖励.
    /// </summary>
    public List<ObjectKeyCount> DemotionRewardList
    {
        get
        {
            // Same rule as the promote list: reward id 0 gives a new empty list on every call.
            if (DemotionFinalRewardId == 0)
            {
                return new List<ObjectKeyCount>();
            }
            return ConfigHandler<RewardDataHandler>.Instance.GetRewardList(DemotionFinalRewardId);
        }
    }

    /// <summary>
    /// 第一第二名掠夺最大金额.
    /// </summary>
    public List<ObjectKeyCount> FirstWinEnemyMaxReward;

    /// <summary>
    /// 是否是第一个排位级别.
    /// </summary>
    /// <value><c>true</c> if is first; otherwise, <c>false</c>.</value>
    public bool IsFirst
    {
        get
        {
            // Compared on each read, so this follows whatever first id the rank handler holds at
            // that moment.
            return LeagueId == ConfigHandler<LeagueRankDataHandler>.Instance.FirstLeagueId;
        }
    }

    /// <summary>
    /// 是否是最后一个排位级别.
    /// </summary>
    /// <value><c>true</c> if is last; otherwise, <c>false</c>.</value>
    public bool IsLast
    {
        get
        {
            return LeagueId == ConfigHandler<LeagueRankDataHandler>.Instance.LastLeagueId;
        }
    }

    /// <summary>
    /// 是否要显示排位晋级内容.
    /// </summary>
    /// <value><c>true</c> if is show promote; otherwise, <c>false</c>.</value>
    public bool IsShowPromote
    {
        get
        {
            // The highest tier has nowhere to promote to, so it hides the promote section.
            return !IsLast;
        }
    }

    /// <summary>
    /// 是否要显示排位掉落内容.
    /// </summary>
    /// <value><c>true</c> if is show demotion; otherwise, <c>false</c>.</value>
    public bool IsShowDemotion
    {
        get
        {
            // The lowest tier has nowhere to drop to, so it hides the demotion section.
            return !IsFirst;
        }
    }

    /// <summary>
    /// 刷新配置信息.
    /// </summary>
    /// <param name="data">Data.</param>
    public virtual void ReloadData(Dictionary<string, object> data)
    {
        // An empty input leaves every field exactly as the previous load set it.
        if (DictionaryConvert.isEmpty(data))
        {
            return;
        }

        // Keeps the caller's dictionary object itself, not a copy.
        Data = data;

        LeagueId = DictionaryConvert.intValue<string, object>(Data, "id", 0);
        Level = DictionaryConvert.intValue<string, object>(Data, "level", 0);
        LeageueName = DictionaryConvert.stringValue<string, object>(Data, "name", null);
        HelicopterCount = DictionaryConvert.intValue<string, object>(Data, "helicopterCount", 0);

        Promote = DictionaryConvert.dictionaryValue<string, object>(Data, "promote", null);
        Relegation = DictionaryConvert.dictionaryValue<string, object>(Data, "relegation", null);

        Demotion = DictionaryConvert.dictionaryValue<string, object>(Data, "demotion", null);

        ShowIconName = DictionaryConvert.stringValue<string, object>(Data, "showIconName", null);
        PlunderRate = DictionaryConvert.floatValue<string, object>(Data, "plunderRate", 0f);
        // The reward comes from two nested lookups, firstWinEnemyReward, then its entry under key
        // "3", then that entry's "rewardId". Unlike the three lists above, the id goes to
        // GetRewardList with no check for 0.
        var firstWinEnemyReward = DictionaryConvert.dictionaryValue<string, object>(Data, "firstWinEnemyReward", null);
        var rewardEntry = DictionaryConvert.dictionaryValue<string, object>(firstWinEnemyReward, "3", null);
        FirstWinEnemyMaxReward = ConfigHandler<RewardDataHandler>.Instance.GetRewardList(DictionaryConvert.intValue<string, object>(rewardEntry, "rewardId", 0));
    }
}
