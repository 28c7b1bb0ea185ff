/*
 * Holds one player's entry in a league list, built by ReloadData in the same merge-then-reread way
 * as the defense record. Besides the player data it keeps the league config id, the plundered gold
 * and the ids of players this one has beaten. Medal counts those ids, and canAttackEvent checks
 * whether a given enemy is among them. IsFriend and IsMySelf compare the player's userId with the
 * friend cache and with the logged-in user.
 */
using System.Collections.Generic;

public class LeagueUserData
{
    public Dictionary<string, object> Data;

    public PlayerData PlayerData = new PlayerData();

    public int Rank;

    public int LeagueId;

    public long PlunderGold;

    public List<int> WinFromUserId;

    /// <summary>
    /// WinFromUserId is only created inside ReloadData, so Medal and canAttackEvent need one
    /// non-empty load first.
    /// </summary>
    public int Medal
    {
        get
        {
            return WinFromUserId.Count;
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
            FriendData friendData = DataHandler<FriendDataHandler>.Instance.GetCacheData(PlayerData.userId);
            return friendData != null;
        }
    }

    public bool IsMySelf
    {
        get
        {
            if (PlayerData == null)
            {
                return false;
            }
            // True when this entry's userId matches the current game user's userId.
            return PlayerData.userId == DataHandler<UserDataHandler>.Instance.GameUserData.userId;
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
        if (Data == null)
        {
            Data = data;
        }
        else
        {
            DictionaryConvert.addEntriesFromDictionary<string, object>(Data, data);
        }

        PlayerData.ReloadData(Data);

        LeagueId = DictionaryConvert.intValue<string, object>(Data, "leagueConfigId", 0);
        PlunderGold = DictionaryConvert.longValue<string, object>(Data, "plunderGold", 0);
        var list = DictionaryConvert.listValue<string, object>(Data, "winFromUserId", null);
        // The list object is reused and cleared, then refilled from the merged Data, so it always
        // matches the latest data. For example, winFromUserId [5, 7] gives WinFromUserId [5, 7]
        // and Medal 2.
        if (WinFromUserId == null)
        {
            WinFromUserId = new List<int>();
        }
        else
        {
            WinFromUserId.Clear();
        }
        if (list != null)
        {
            foreach (var userId in list)
            {
                WinFromUserId.Add(ObjectConvert.toInt(userId, 0));
            }
        }
    }

    /// <summary>
    /// 是否还没打过.
    /// </summary>
    /// <returns><c>true</c>, if the enemy was not beaten yet, <c>false</c> otherwise.</returns>
    /// <param name="enemyId">Enemy identifier.</param>
    public bool canAttackEvent(int enemyId)
    {
        // True when enemyId is not in the beaten list; with [5, 7], enemy 9 gives true and enemy 5
        // gives false.
        return !WinFromUserId.Contains(enemyId);
    }
}
