/// <summary>
/// Runs a guide step on the Manto node that can turn off drag scrolling on the node's list, and
/// turns it back on when the step completes or ends. ClearGuideData drops the node reference, after
/// which the reset does nothing.
/// </summary>
public class MantoStep : NPCGuideStep
{

	protected EducationUI.MantoNode _mantoNode;

    public  MantoStep()
    {
    }


	/// <summary>
	/// 禁用列表拖拽效果
	/// </summary>
	protected void SetListTouchEffect()
    {
		FairyGUI.GList list = _mantoNode.list;
		if(CheckListHadScrollPane(list))
        {
			list.scrollPane.touchEffect = false;
		}
	}

	/// <summary>
	/// 启用列表拖拽效果
	/// </summary>
	private void RestListTouchEffect()
    {
        // 如果没有配置下一步 _mantoNode 为空
        if (_mantoNode != null)
        {
            FairyGUI.GList list = _mantoNode.list;
            if (CheckListHadScrollPane(list))
            {
                list.scrollPane.touchEffect = true;
            }
        }
	}

	public override void StepComplete(){
		RestListTouchEffect();
		base.StepComplete();
	}

	public override void StepEnd(){
		RestListTouchEffect();
		base.StepEnd();
	}

	public override void ClearGuideData(){
		_mantoNode = null;
		base.ClearGuideData();
	}

}
