using System.Collections.Generic;

/// <summary>
/// One manto (mining site): its config and the player's record of it {id, status, unlockTime: when
/// an unlock under way ends, decorationId: the decoration set in it, productCount: {lineId: the
/// products that line has made and that wait to be collected}}, status being a MantoStatus
/// (Locked when the player has no record; an unlock under way is Unlocked once its time has passed).
/// </summary>
public class MantoData : IReloadData
{
	private readonly Dictionary<string, object> _data = new Dictionary<string, object>();

	public MantoConfig config { get; private set; }

	public Dictionary<string, object> Data
	{
		get { return _data; }
	}

	private MantoStatus _status;

	public MantoStatus Status
	{
		get { return _status == MantoStatus.Unlocking && UnlockRemainingTime <= 0 ? MantoStatus.Unlocked : _status; }
	}

	public int id
	{
		get { return config.Id; }
	}

	public int decorationId { get; private set; }

	/// <summary>
	/// Seconds until the unlock under way ends.
	/// </summary>
	public int UnlockRemainingTime
	{
		get { return _data.intValue("unlockTime") - NTPManger.Instance.time; }
	}

	public int unlockCostId
	{
		get { return config.UnlockCostId; }
	}

	/// <summary>
	/// The player's level has reached the manto's unlock level.
	/// </summary>
	public bool canUnlockByUserLevel
	{
		get { return DataHandler<UnlockSystemDataHandler>.Instance.isSystemUnlocked("manto", id.toString()); }
	}

	public int GoldLine
	{
		get { return config.GoldLine; }
	}

	public int OreLine
	{
		get { return config.OreLine; }
	}

	/// <summary>
	/// The product lines it shows, gold and ore, with their waiting products.
	/// </summary>
	public List<ProductLineData> displayProductLineDatas
	{
		get
		{
			Dictionary<string, object> productCounts = _data.dictionaryValue("productCount") ?? new Dictionary<string, object>();
			return new List<int> { GoldLine, OreLine }.ConvertAll(lineId => new ProductLineData(lineId) { ProductCount = productCounts.longValue(lineId.toString()) });
		}
	}

	public void ReloadConfig(Dictionary<string, object> configData)
	{
		config = new MantoConfig();
		config.ReloadConfig(configData);
	}

	public void ReloadData(Dictionary<string, object> data)
	{
		if (data.isEmpty())
			return;
		_data.addEntriesFromDictionary(data);
		_status = (MantoStatus)_data.intValue("status");
		decorationId = _data.intValue("decorationId");
	}
}
