/*
 * Stores one league rank tier read from a data dictionary: its id, localized name, cup range and
 * final reward id, plus an icon path built from the id. IsMyRank compares this tier's id with the
 * rank that the league handler derives from the current user's cup count.
 */
using System.Collections.Generic;

public class LeagueRankData : IReloadData
{
	//段位Id
	public int LeagueRankId;
	//名字
	public string Name;
	//最小的奖杯数
	public int MinCup;
	//最大奖杯数
	public int MaxCup;
	//赛季最终奖励
	public int FinalRewardId;

    public string ResourceUrl;

    protected Dictionary<string, object> _data = new Dictionary<string, object>();
    public Dictionary<string, object> Data
    {
        get
        {
            return _data;
        }
    }

    public LeagueRankData()
    {
	}

	public virtual void ReloadData(Dictionary<string, object> data)
	{
		if (DictionaryConvert.isEmpty(data))
			return;

		DictionaryConvert.addEntriesFromDictionary(_data, data);
		LeagueRankId = DictionaryConvert.intValue(_data, "id");
		Name = Common.LocalizedStringForKey(DictionaryConvert.stringValue(_data, "name"));
		MinCup = DictionaryConvert.intValue(_data, "minCup");
		MaxCup = DictionaryConvert.intValue(_data, "maxCup");
		FinalRewardId = DictionaryConvert.intValue(_data, "finalRewardId");
        // Id 3 gives the file name LeagueRankIcon3.png, which FileUtils turns into a full path.
        ResourceUrl = SingletonData<FileUtils>.Instance.GetFullPath(string.Format("LeagueRankIcon{0}.png", LeagueRankId));
	}

    public bool IsMyRank()
    {
		int myCup = DataHandler<UserDataHandler>.Instance.GameUserData.cup;
		return LeagueRankId == DataHandler<LeagueRankDataHandler>.Instance.GetLeagueRank(myCup);
	}
}
