/*
 * Holds one invite-friends reward entry. Server maps merged by ReloadData supply Id and Count. The
 * config set by ReloadConfig supplies the description key, count and limit. Desc is formatted
 * lazily and cached until ChangeLanguage clears it. CanGetReward compares Count and the shared
 * invite count against the config. ReloadConfig must run before Desc or CanGetReward is read,
 * since both dereference Config.
 */
using System.Collections.Generic;

public sealed class InviteFriendsItemData
{
    public int Id { get; private set; }
    public int Count { get; private set; }
    public Dictionary<string, object> Data { get; private set; }
    public InviteFriendsItemConfig Config { get; private set; }
    private string _desc;
    public string Desc
    {
        get
        {
            if (_desc == null)
            {
                // Config id 1 uses the localized text as is; any other id gets Config.Count
                // substituted into the format.
                if (Config.Id == 1)
                {
                    _desc = Common.LocalizedStringForKey(Config.Desc, true);
                }
                else
                {
                    _desc = string.Format(Common.LocalizedStringForKey(Config.Desc, true), Config.Count);
                }
            }
            return _desc;
        }
    }
    public InviteFriendsItemRewardStatus CanGetReward
    {
        get
        {
            // Reaching Config.Limit yields Got before any invite check.
            if (Count >= Config.Limit) return InviteFriendsItemRewardStatus.Got;
            // For config 1 the reward stays unavailable while Count is at least the invite count,
            // e.g. Count 2 with 2 invites gives CanNotGet.
            if (Config.Id == 1 && Count >= DataHandler<UserInviteDataHandler>.Instance.inviteCount)
                return InviteFriendsItemRewardStatus.CanNotGet;
            if (DataHandler<UserInviteDataHandler>.Instance.inviteCount >= Config.Count)
                return InviteFriendsItemRewardStatus.CanGet;
            return InviteFriendsItemRewardStatus.CanNotGet;
        }
    }
    public void ReloadConfig(InviteFriendsItemConfig config)
    {
        Config = config;
    }
    public void ReloadData(Dictionary<string, object> data)
    {
        // Empty input leaves Data, Id and Count unchanged; later maps are merged into the first
        // one stored.
        if (DictionaryConvert.isEmpty(data)) return;
        if (DictionaryConvert.isEmpty(Data))
        {
            Data = data;
        }
        else
        {
            DictionaryConvert.addEntriesFromDictionary(Data, data);
        }
        // Missing keys fall back to 0.
        Id = DictionaryConvert.intValue(Data, "id", 0);
        Count = DictionaryConvert.intValue(Data, "count", 0);
    }
    public void ChangeLanguage()
    {
        _desc = null;
    }
}
