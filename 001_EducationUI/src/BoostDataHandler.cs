using System.Collections.Generic;

/// <summary>
/// The boost offer (boost.json): {"mantoActivateDelay": seconds a manto unlocks before the offer
/// may show}. So far only what an unlocking manto asks: the offer is queued as the BoostNode popup,
/// once for each manto.
/// </summary>
public class BoostDataHandler : DataHandler<BoostDataHandler>
{
	private readonly HashSet<string> _shownMantoIds = new HashSet<string>();

	public BoostConfig BoostConfig { get; private set; }

	protected override void OnInit()
	{
		_configRelativeURL = "boost.json";
	}

	protected override void OnLoadConfig()
	{
		BoostConfig = new BoostConfig();
		BoostConfig.ReloadConfig(_config);
	}

	/// <summary>
	/// Queues the boost offer for that manto, unless it was offered for it already, and shows it
	/// when no popup is up.
	/// </summary>
	public void checkCanMantoShow(string mantoId)
	{
		if (!_shownMantoIds.Add(mantoId))
		{
			return;
		}
		SingletonData<PopupManager>.Instance.AddPopupOption(PopupNodeOption.BoostNode);
		SingletonData<PopupManager>.Instance.TriggerPopupOption(false);
	}
}
