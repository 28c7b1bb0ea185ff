/// <summary>
/// Keeps the base popup-window result only while the player's current PVE stage equals the
/// configured StageId.
/// </summary>
public class EnterPVETrigger: PopupWindowOnTrigger 
{

	public EnterPVETrigger()
	{
	}

	protected override void CheckTrigger() 
	{
		base.CheckTrigger();

		int StageId = GuideConfig.Trigger.StageId;
		int PveStageId = DataHandler<PveDataHandler>.Instance.PveUserData.StageId;
		if (PveStageId != StageId)
		{
			Triggered = false;
			return;
		}
	}
}
