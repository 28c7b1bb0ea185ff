using System.Collections.Generic;
using CommonUI;
using FairyGUI;
using InviteRewardUI;

/// <summary>
/// The rewards a player was given: InviteRewardUI's AlertRewardNode with a title and one
/// ObjectIconNode a reward (its icon and "X{count}"). The confirm button closes it, then runs the ok
/// callback once.
/// </summary>
public class AlertRewardWindow : PopupWindow<GComponent>
{
	private BaseUISource _uiSource;

	private string _title;

	private List<ObjectKeyCount> _rewardList;

	private AlertWindowOkEvent _okEvent;

	public AlertRewardWindow(string title, List<ObjectKeyCount> rewardList, AlertWindowOkEvent okEvent)
	{
		_uiSource = new BaseUISource(true, new string[] { "InviteRewardUI" });
		AddUISource(_uiSource);
		PackageName = "InviteRewardUI";
		ResourceName = "AlertRewardNode";
		_title = title;
		_rewardList = rewardList;
		_okEvent = okEvent;
	}

	protected override void OnInit()
	{
		base.OnInit();
		_mainNode.GetChild("titleLabel").text = _title;
		GList list = _mainNode.GetChild("list").asList;
		list.itemRenderer = ListItemRenderer;
		list.numItems = _rewardList.Count;
		_mainNode.GetChild("confirmButton").onClick.Add(ConfirmBtnEvent);
	}

	private void ListItemRenderer(int index, GObject obj)
	{
		ObjectIconNode node = (ObjectIconNode)obj;
		ObjectKeyCount reward = _rewardList[index];
		ObjectData data = ConfigHandler<ObjectDataHandler>.Instance.GetObjectConfig(reward.Key);
		node.icon = data.ShowUrl ?? data.Url;
		node.title = "X" + reward.Count;
	}

	private void ConfirmBtnEvent()
	{
		CloseBtnEvent();
		if (_okEvent != null)
		{
			AlertWindowOkEvent okEvent = _okEvent;
			_okEvent = null;
			okEvent();
		}
	}
}
