using CommonUI;

/// <summary>
/// Asks before the speed-up prop that speeds every ore (id 6) is used; ok uses it.
/// </summary>
public class SpeedUpPropsUseWindow : SimpleAlertWindow
{
	public const int PropsId = 6;

	public SpeedUpPropsUseWindow() : base(Common.LocalizedStringForKey("speed up props"), Common.LocalizedStringForKey("use the speed up prop?"), Use)
	{
	}

	private static void Use()
	{
		PopupManager.ProcessErrorCode(DataHandler<SpeedUpPropsDataHandler>.Instance.WebUse(PropsId));
	}
}
