/// <summary>
/// Adds to the 101 conditions that guide 101 must already be complete before this guide fires.
/// </summary>
public class NewbieGuide102Trigger : NewbieGuide101Trigger 
{
	public NewbieGuide102Trigger()
	{
	}

	protected override void CheckTrigger() 
	{
		base.CheckTrigger();

		//上一个引导是否是完成状态
		bool Guide101Complete = DataHandler<GuideDataHandler>.Instance.GetGuideComplete(101);

		if (!Guide101Complete)
		{
			Triggered = false;
		}
	}
}
