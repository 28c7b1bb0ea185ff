using System;
using System.Collections.Generic;
using GameLib.NotificationCenter;

/// <summary>
/// The guides (guide.json): {"config": {id: {id, trigger: {name: the trigger's class, ...},
/// relevanceIds, steps: [{name: the step's class, ...}]}}}; and the player's "guide" table: {"main":
/// {id: true}}, the guides the player has completed. Each login makes a trigger of every guide;
/// the first to fire starts its guide, whose steps run one after the other, each complete one
/// reported (StatisticDataHandler). When the last is complete the guide is marked complete in the
/// table and the newbie guides check again.
/// </summary>
public class GuideDataHandler : DataHandler<GuideDataHandler>
{
	private readonly Dictionary<int, GuideData> _guideDatas = new Dictionary<int, GuideData>();

	private readonly List<GuideTrigger> _guideTriggers = new List<GuideTrigger>();

	private NPCGuideStep _currentStep;

	private int _stepIndex;

	/// <summary>
	/// The guide that runs, or null.
	/// </summary>
	public GuideData CurrentGuideData { get; private set; }

	public bool IsGuiding
	{
		get { return CurrentGuideData != null; }
	}

	protected override void OnInit()
	{
		_configRelativeURL = "guide.json";
		_tableName = "guide";
	}

	protected override void OnLoadConfig()
	{
		_guideDatas.Clear();
		foreach (KeyValuePair<string, object> kvp in _config.dictionaryValue("config"))
		{
			_guideDatas[kvp.Key.toInt()] = new GuideData(kvp.Value.toDictionary());
		}
	}

	/// <summary>
	/// At login: a guide that runs stops; each guide gets a new trigger, made by its class name.
	/// </summary>
	public void ReloadTriggers()
	{
		if (_currentStep != null)
			_currentStep.ClearGuideData();
		EndGuide();
		foreach (GuideTrigger guideTrigger in _guideTriggers)
			guideTrigger.Stop();
		_guideTriggers.Clear();
		foreach (GuideData guideData in _guideDatas.Values)
		{
			GuideTrigger guideTrigger = (GuideTrigger)Activator.CreateInstance(Type.GetType(guideData.GuideConfig.Trigger.Name, true));
			guideTrigger.GuideData = guideData;
			_guideTriggers.Add(guideTrigger);
		}
	}

	public bool GetGuideComplete(int guideId)
	{
		Dictionary<string, object> completed = _userData.dictionaryValue("main");
		return completed != null && completed.boolValue(guideId.toString());
	}

	/// <summary>
	/// The guide's config; null for a guide not configured.
	/// </summary>
	public GuideConfig GetGuideConfig(int guideId)
	{
		GuideData guideData = _guideDatas.objectValue(guideId);
		return guideData == null ? null : guideData.GuideConfig;
	}

	/// <summary>
	/// The guide runs from its first step.
	/// </summary>
	public void Start(GuideData guideData)
	{
		CurrentGuideData = guideData;
		_stepIndex = 0;
		RunStep();
	}

	private void RunStep()
	{
		if (_stepIndex >= CurrentGuideData.StepConfigs.Count)
		{
			Complete();
			return;
		}
		Dictionary<string, object> stepConfig = CurrentGuideData.StepConfigs[_stepIndex].toDictionary();
		NPCGuideStep step = (NPCGuideStep)Activator.CreateInstance(Type.GetType(stepConfig.stringValue("name"), true));
		step.GuideConfig = CurrentGuideData.GuideConfig;
		step.StepConfig = stepConfig;
		_currentStep = step;
		GlobalController.Instance.GuideLayer.visible = true;
		step.StepPrepare();
		// A step may be done while it prepares.
		if (_currentStep == step)
			step.StepProcess();
	}

	public void StepComplete(NPCGuideStep step)
	{
		if (step != _currentStep)
			return;
		// Steps are reported by their number in the guide, from 1.
		DataHandler<StatisticDataHandler>.Instance.LogTutorialCompleteEvent(CurrentGuideData.GuideConfig.Id, _stepIndex + 1);
		_stepIndex++;
		RunStep();
	}

	public void StepEnd(NPCGuideStep step)
	{
		if (step != _currentStep)
			return;
		EndGuide();
	}

	/// <summary>
	/// A touch on the guide layer completes the step that takes touches there.
	/// </summary>
	public void TouchGuideLayer()
	{
		if (_currentStep != null && _currentStep.CanTouchEvent())
			_currentStep.StepComplete();
	}

	private void Complete()
	{
		int guideId = CurrentGuideData.GuideConfig.Id;
		EndGuide();
		SetCacheData(new Dictionary<string, object> { { "main", new Dictionary<string, object> { { guideId.toString(), true } } } });
		GuideTrigger guideTrigger = _guideTriggers.Find(x => x.GuideConfig.Id == guideId);
		if (guideTrigger != null)
			guideTrigger.Stop();
		NotificationCenter.Default.Post(GlobalController.GuideNewbieTriggerNotification);
	}

	private void EndGuide()
	{
		_currentStep = null;
		CurrentGuideData = null;
		GlobalController.Instance.GuideLayer.visible = false;
	}
}
