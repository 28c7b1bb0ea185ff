public enum NPCGuideStepStatus
{
    /// <summary>
    /// Phases run in numeric order. Each Prepare stage is a waiting step before its action, ending
    /// at End (8).
    /// </summary>
    None = 0,

    /// <summary>
    /// 显示npc，等待阶段
    /// </summary>
    ShowInPrepare = 1,

    /// <summary>
    /// 显示角色
    /// </summary>
    ShowIn = 2,

    /// <summary>
    /// 对话框，显示文本，等待阶段
    /// </summary>
    ShowTextPrepare = 3,

    /// <summary>
    /// 显示对话
    /// </summary>
    ShowText = 4,

    /// <summary>
    /// 显示对话结束
    /// </summary>
    ShowTextEnd = 5,

    /// <summary>
    /// 退出阶段，等待阶段
    /// </summary>
    ShowOutPrepare = 6,

    /// <summary>
    /// 退出角色
    /// </summary>
    ShowOut = 7,

    End = 8
}

/// <summary>
/// Which target a Manto guide gesture points at. None is 0 for no gesture.
/// </summary>
public enum NPCGuideStepMantoGesturesType
{
    None = 0,
    Foreman = 1,
    TNT = 2,
    Manto = 3
}

/// <summary>
/// A step of the running guide, made by GuideDataHandler by the class name of the step's record
/// ({name, content, time}, StepConfig). StepPrepare and then StepProcess run it; StepComplete hands
/// on to the guide's next step, StepEnd ends the guide without completing it. Either tears the step
/// down (ClearGuideData) once. While the step runs, a touch on the guide layer completes it if
/// CanTouchEvent; a step that sets gestures is completed by a touch on what they point at.
/// </summary>
public class NPCGuideStep
{
	public GuideConfig GuideConfig { get; set; }

	public System.Collections.Generic.Dictionary<string, object> StepConfig { get; set; }

	protected bool _isDestroyed;

	private FairyGUI.GObject _touchObject;

	public virtual void StepPrepare()
	{
	}

	public virtual void StepProcess()
	{
	}

	public virtual void StepComplete()
	{
		if (_isDestroyed)
			return;
		ClearGuideData();
		DataHandler<GuideDataHandler>.Instance.StepComplete(this);
	}

	public virtual void StepEnd()
	{
		if (_isDestroyed)
			return;
		ClearGuideData();
		DataHandler<GuideDataHandler>.Instance.StepEnd(this);
	}

	public virtual bool CanTouchEvent()
	{
		return true;
	}

	public virtual void ClearGuideData()
	{
		_isDestroyed = true;
		GlobalController.Instance.GuideLayer.gesture.visible = false;
		if (_touchObject != null)
			_touchObject.onClick.Remove(StepComplete);
	}

	/// <summary>
	/// The guide layer's gesture points at the first object; a touch on the second completes the
	/// step.
	/// </summary>
	protected void SetGestures(FairyGUI.GObject gestureObject, FairyGUI.GObject touchObject)
	{
		FairyGUI.GObject gesture = GlobalController.Instance.GuideLayer.gesture;
		gesture.xy = gestureObject.LocalToRoot(UnityEngine.Vector2.zero, FairyGUI.GRoot.inst);
		gesture.visible = true;
		_touchObject = touchObject;
		_touchObject.onClick.Add(StepComplete);
	}

	protected IPopupWindow GetTopWindow()
	{
		return SingletonData<PopupManager>.Instance.GetTopWindow();
	}

	protected bool CheckListHadScrollPane(FairyGUI.GList list)
	{
		return list != null && list.scrollPane != null;
	}
}
