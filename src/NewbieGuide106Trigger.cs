/// <summary>
/// Adds to the 105 rule that the cached cowboy package data for the configured CowboyPackageId must
/// not have a Count of zero.
/// </summary>
public class NewbieGuide106Trigger : NewbieGuide105Trigger 
{
	public NewbieGuide106Trigger()
	{
	}

	protected override void CheckTrigger() 
	{
		base.CheckTrigger();

		//有牛仔图鉴引导
		int CowboyPackageId = GuideConfig.Trigger.CowboyPackageId;
		CowboyPackageData PackageData = DataHandler<CowboyPackageDataHandler>.Instance.GetCacheData(CowboyPackageId);
		if (PackageData.Count == 0)
		{
			Triggered = false;
		}
	}
}
