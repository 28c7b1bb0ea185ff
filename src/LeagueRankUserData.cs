/*
 * Stores one entry of a league ranking. The merged source dictionary feeds a PlayerData, the
 * friend flag and the player's team of foremen. ReloadData must run ReadUserData before
 * ReadUserTeamData, because the team list is read from PlayerData.usingTeam and the rank id from
 * PlayerData.cup.
 */
using System.Collections.Generic;

public class LeagueRankUserData  : IReloadData
{
	//排名
	public int Rank;
	//段位id
	public int LeagueRankId;
	//是否为好友
	public bool IsFriend;
	public List<ForemanData> UserTeamForemanDatas = new List<ForemanData>();
    public PlayerData PlayerData = new PlayerData();

    protected Dictionary<string, object> _data = new Dictionary<string, object>();
    //源数据
    public Dictionary<string, object> Data{
        get{
            return _data;
        }
    }

	public LeagueRankUserData()
    {
    }

    public virtual void ReloadData(Dictionary<string, object> data)
    {
		if (DictionaryConvert.isEmpty(data))
			return;

		DictionaryConvert.addEntriesFromDictionary(_data, data);
		IsFriend = DictionaryConvert.boolValue(_data, "isFriend");
		ReadUserData();
		ReadUserTeamData();
    }

    private void ReadUserData()
    {
        PlayerData.ReloadData(_data);
        LeagueRankId = DataHandler<LeagueRankDataHandler>.Instance.GetLeagueRank(PlayerData.cup);
    }

    private void ReadUserTeamData()
    {
		// Cleared first so each reload rebuilds the team instead of appending to the previous one.
		UserTeamForemanDatas.Clear();
        List<object> forencanDatasConfigs = DictionaryConvert.listValue(PlayerData.usingTeam, "foreman");
        // A missing foreman list is treated as empty, which leaves UserTeamForemanDatas empty.
        if (forencanDatasConfigs == null)
        {
            forencanDatasConfigs = new List<object>();
        }
        foreach (object obj in forencanDatasConfigs)
        {
            Dictionary<string, object> forencanDataConfig = ObjectConvert.toDictionary(obj);
            ForemanData foremanData = new ForemanData();
            foremanData.ReloadData(forencanDataConfig);
            UserTeamForemanDatas.Add(foremanData);
        }
    }
}
