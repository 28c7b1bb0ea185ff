/*
 * Holds one defense record in a league, built by ReloadData from dictionaries. The first call
 * adopts the given dictionary, and later calls merge new entries into it, so a partial update
 * keeps keys from earlier loads. Every field and the nested PlayerData are then read again from
 * the merged dictionary. ChangeCup, RemainingTime and IsFriend are worked out on each read from
 * those fields, the NTP clock and the friend cache.
 */
using System.Collections.Generic;

public class LeagueDefenseData
{
    public Dictionary<string, object> Data;

    public PlayerData PlayerData = new PlayerData();

    public int Rank;

    public bool IsVictory;

    public bool IsNew;

    public int RecordTime;

    public int Id;

    public bool CanRevenge;

    public bool IsDelete;

    public long PlunderGold;

    public int VictoryCount;


    public bool NotInLeague;

    /// <summary>
    /// 奖杯变化.
    /// </summary>
    public int ChangeCup
    {
        get
        {
            // A won defense counts +1 cup and a lost one −1; there is no case for zero.
            return IsVictory ? 1 : -1;
        }
    }

    /// <summary>
    /// 剩余时长.
    /// </summary>
    public int RemainingTime
    {
        get
        {
            // Seconds until RecordTime, 0 once it has passed: for example now 100 and record 160
            // gives 60.
            return UnityEngine.Mathf.Max(0, RecordTime - NTPManger.Instance.time);
        }
    }

    /// <summary>
    /// 是否我的好友.
    /// </summary>
    /// <value><c>true</c> if is friend; otherwise, <c>false</c>.</value>
    public bool IsFriend
    {
        get
        {
            if (PlayerData == null)
            {
                return false;
            }
            // The record counts as a friend only while the friend cache holds an entry for this
            // player's userId.
            FriendData friendData = DataHandler<FriendDataHandler>.Instance.GetCacheData(PlayerData.userId);
            return friendData != null;
        }
    }

    /// <summary>
    /// 刷新配置信息.
    /// </summary>
    /// <param name="data">Data.</param>
    public virtual void ReloadData(Dictionary<string, object> data)
    {
        if (DictionaryConvert.isEmpty(data))
        {
            return;
        }

        // The first call keeps the caller's dictionary object itself as Data, so later merges
        // write into that same object.
        if (Data == null)
        {
            Data = data;
        }
        else
        {
            DictionaryConvert.addEntriesFromDictionary<string, object>(Data, data);
        }

        // PlayerData reads from the whole merged dictionary, so player keys and record keys share
        // one namespace.
        PlayerData.ReloadData(Data);

        Id = DictionaryConvert.intValue<string, object>(Data, "id", 0);

        IsVictory = DictionaryConvert.boolValue<string, object>(Data, "victory", false);

        CanRevenge = DictionaryConvert.boolValue<string, object>(Data, "revenge", false);

        IsNew = DictionaryConvert.boolValue<string, object>(Data, "isNew", false);

        IsDelete = DictionaryConvert.boolValue<string, object>(Data, "delete", false);

        Rank = DictionaryConvert.intValue<string, object>(Data, "rank", 0);

        RecordTime = DictionaryConvert.intValue<string, object>(Data, "time", 0);

        PlunderGold = DictionaryConvert.longValue<string, object>(Data, "plunderGold", 0);

        NotInLeague = DictionaryConvert.boolValue<string, object>(Data, "notInLeague", false);

        VictoryCount = DictionaryConvert.intValue<string, object>(Data, "victoryCount", 0);
    }
}
