/// <summary>
/// Keeps the 101 conditions and also needs the player's PVE stage to be strictly above the
/// configured StageId, with guides 101, 102 and 103 all complete; any failure clears Triggered.
/// </summary>
public class NewbieGuide104Trigger : NewbieGuide101Trigger 
{
	public NewbieGuide104Trigger()
	{
	}

	protected override void CheckTrigger() 
	{
		base.CheckTrigger();

		int StageId = GuideConfig.Trigger.StageId;
		int PveStageId = DataHandler<PveDataHandler>.Instance.PveUserData.StageId;
		if (PveStageId <= StageId)
		{
			Triggered = false;
			return;
		}

		bool Guide101Complete = DataHandler<GuideDataHandler>.Instance.GetGuideComplete(101);
		bool Guide102Complete = DataHandler<GuideDataHandler>.Instance.GetGuideComplete(102);
		bool Guide103Complete = DataHandler<GuideDataHandler>.Instance.GetGuideComplete(103);

		if (!Guide101Complete  || !Guide102Complete || !Guide103Complete)
		{
			Triggered = false;
		}
	}
}
