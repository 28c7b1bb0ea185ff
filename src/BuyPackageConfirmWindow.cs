/// <summary>
/// Asks the player to confirm a character pack's purchase at its price; ok buys it (use: the pack
/// is opened once bought). A cost the player no longer holds shows the lack alert.
/// </summary>
public class BuyPackageConfirmWindow : CommonUI.AlertWindow
{
	public BuyPackageConfirmWindow(int cowboyPackageId, bool use)
		: base(string.Empty, ContentOf(cowboyPackageId), () => Buy(cowboyPackageId, use))
	{
	}

	private static string ContentOf(int cowboyPackageId)
	{
		ObjectKeyCount cost = ConfigHandler<CostDataHandler>.Instance.GetFirstCost(DataHandler<CowboyPackageDataHandler>.Instance.GetCacheData(cowboyPackageId).costId);
		ObjectData costObject = ConfigHandler<ObjectDataHandler>.Instance.GetObjectConfig(cost.Key);
		return string.Format(Common.LocalizedStringForKey("BUY THIS PACK FOR {0} {1}?"), cost.Count.toMPString(), Common.LocalizedStringForKey(costObject == null ? cost.Key : costObject.Title));
	}

	/// <summary>
	/// A pack bought to be opened shows its opening while the buy and the use go to the server.
	/// </summary>
	private static void Buy(int cowboyPackageId, bool use)
	{
		ServerErrorCode code = DataHandler<CowboyPackageDataHandler>.Instance.WebBuy(cowboyPackageId, use);
		if (code == ServerErrorCode.NO_ERROR && use)
		{
			SingletonData<PopupManager>.Instance.ShowWindow(new OpenPackageWindow(cowboyPackageId));
		}
		PopupManager.ProcessErrorCode(code, DataHandler<CowboyPackageDataHandler>.Instance.GetCacheData(cowboyPackageId).costId);
	}
}
