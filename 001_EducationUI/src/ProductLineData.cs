/// <summary>
/// One product line as a manto runs it: its config (productLine.json), the count it makes in a
/// round and the round's seconds.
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

	public ProductLineData(int lineId)
	{
		Config = DataHandler<ProductLineDataHandler>.Instance.GetConfigData(lineId);
	}
}
