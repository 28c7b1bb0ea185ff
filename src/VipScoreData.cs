/// <summary>
/// The player's VIP privileges: privilege n is held while VIP n of the "vip" table is on (VIP 1
/// skips the ads).
/// </summary>
public class VipScoreData
{
	public bool getPrivilege(int id)
	{
		return DataHandler<VipDataHandler>.Instance.GetCacheData(id).isVip;
	}
}
