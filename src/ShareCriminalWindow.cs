using FairyGUI;

/// <summary>
/// The share of a wanted poster, the ShareUI package's ShareCriminalNode: its status shows the
/// poster of the type (none, pve, trade); its close button closes it.
/// </summary>
public class ShareCriminalWindow : PopupWindow<GComponent>
{
	private readonly ShareCriminalType _type;

	public ShareCriminalWindow(ShareCriminalType type, TradeConditionInfo tradeConditionInfo)
	{
		AddUISource(new BaseUISource(true, "ShareUI"));
		PackageName = "ShareUI";
		ResourceName = "ShareCriminalNode";
		_type = type;
	}

	protected override void OnInit()
	{
		base.OnInit();
		_mainNode.GetChild("closeButton").onClick.Add(CloseBtnEvent);
		_mainNode.GetController("status").selectedIndex = (int)_type;
	}
}
