/// <summary>
/// The guide's NPC says the step's text (the language key "content") over the guide layer's
/// background, which covers the screen; a touch on the layer goes on.
/// </summary>
public class NPCDialogueStep : NPCGuideStep
{
	public override void StepProcess()
	{
		base.StepProcess();
		GuideLayer guideLayer = GlobalController.Instance.GuideLayer;
		guideLayer.background.visible = true;
		guideLayer.dialogue.text = Common.LocalizedStringForKey(StepConfig.stringValue("content"));
		guideLayer.dialogue.visible = true;
	}

	public override void ClearGuideData()
	{
		GuideLayer guideLayer = GlobalController.Instance.GuideLayer;
		guideLayer.background.visible = false;
		guideLayer.dialogue.visible = false;
		base.ClearGuideData();
	}
}
