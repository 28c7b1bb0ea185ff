/// <summary>
/// One product line as a manto runs it: its config (productLine.json), the count it makes in a
/// round, the round's seconds and the products it has made that wait to be collected.
/// </summary>
public class ProductLineData
{
	public ProductLineConfigData Config { get; private set; }

	public int Id
	{
		get { return Config.Id; }
	}

	public int ObjectCount
	{
		get { return Config.ObjectCount; }
	}

	public int Time
	{
		get { return Config.Time; }
	}

	public long ProductCount { get; set; }

	public ProductLineData(int lineId)
	{
		Config = DataHandler<ProductLineDataHandler>.Instance.GetConfigData(lineId);
	}
}
