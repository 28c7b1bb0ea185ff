using FairyGUI;

/// <summary>
/// Completes by itself once the step's "time" (seconds) has passed; touches don't hurry it.
/// </summary>
public class WaitTimeStep : NPCGuideStep
{
	public override void StepProcess()
	{
		base.StepProcess();
		Timers.inst.Add(StepConfig.floatValue("time"), 1, TimeEndEvent);
	}

	public override bool CanTouchEvent()
	{
		return false;
	}

	public override void ClearGuideData()
	{
		Timers.inst.Remove(TimeEndEvent);
		base.ClearGuideData();
	}

	private void TimeEndEvent(object param)
	{
		StepComplete();
	}
}
