using System.Collections.Generic;
using CommonUI;

/// <summary>
/// Alert that foremen of the team carry no weapon: ok closes it and runs the ok callback (the
/// weapon shop); close only closes it.
/// </summary>
public class AlertNotEquipWeaponWindow : PopupWindow<AlertPopupWindow>
{
	private List<Dictionary<string, object>> _foremans;

	private AlertWindowOkEvent _okEvent;

	public AlertNotEquipWeaponWindow(List<Dictionary<string, object>> foremans, AlertWindowOkEvent okEvent)
	{
		PackageName = "CommonUI";
		ResourceName = "AlertPopupWindow";
		_foremans = foremans;
		_okEvent = okEvent;
	}

	protected override void OnInit()
	{
		base.OnInit();
		_mainNode.titleLabel.text = Common.LocalizedStringForKey("NO WEAPON");
		_mainNode.contentLabel.text = string.Format(Common.LocalizedStringForKey("{0} SUPERVISORS HAVE NO WEAPON!"), _foremans.Count);
		_mainNode.confirmButton.status.selectedPage = "sure";
		_mainNode.confirmButton.onClick.Add(OkEvent);
		_mainNode.closeButton.onClick.Add(CloseBtnEvent);
	}

	private void OkEvent()
	{
		CloseBtnEvent();
		_okEvent();
	}
}
