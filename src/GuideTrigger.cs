/// <summary>
/// Watches for the moment its guide may start: a subclass registers the notifications it listens
/// to, and on each runs CheckCanOperation, which, while no guide runs and its guide is not complete,
/// lets CheckTrigger set Triggered and starts the guide once it is set. Stop ends the listening.
/// </summary>
public class GuideTrigger
{
	public bool Triggered { get; set; }

	public GuideData GuideData { get; set; }

	public GuideConfig GuideConfig
	{
		get { return GuideData.GuideConfig; }
	}

	protected virtual void CheckTrigger()
	{
	}

	protected virtual void ClearNotification()
	{
	}

	protected void CheckCanOperation()
	{
		GuideDataHandler guideDataHandler = DataHandler<GuideDataHandler>.Instance;
		if (guideDataHandler.IsGuiding || guideDataHandler.GetGuideComplete(GuideConfig.Id))
			return;
		Triggered = false;
		CheckTrigger();
		if (Triggered)
			guideDataHandler.Start(GuideData);
	}

	public void Stop()
	{
		ClearNotification();
	}
}
