/// <summary>
/// Runs the newbie-guide base check on scene, open popups and selected tab, then only narrows its
/// result using the stored completion of earlier guide steps.
/// </summary>
public class NewbieGuide103Trigger : NewbieGuide101Trigger 
{
	public NewbieGuide103Trigger()
	{
	}

	protected override void CheckTrigger() 
	{
		base.CheckTrigger();

		bool Guide101Complete = DataHandler<GuideDataHandler>.Instance.GetGuideComplete(101);
		bool Guide102Complete = DataHandler<GuideDataHandler>.Instance.GetGuideComplete(102);

		// Step 103 needs both 101 and 102 complete.
		if (!Guide101Complete  || !Guide102Complete)
		{
			Triggered = false;
		}
	}
}
