using FairyGUI;

/// <summary>
/// The opening of a character pack: CowboyPackUI's OpenPackageNode, shown while the pack's use
/// goes to the server; its close button closes it.
/// </summary>
public class OpenPackageWindow : PopupWindow<GComponent>
{
	private BaseUISource _uiSource;

	private int _cowboyPackageId;

	public OpenPackageWindow(int cowboyPackageId)
	{
		_uiSource = new BaseUISource(true, new string[] { "CowboyPackUI" });
		AddUISource(_uiSource);
		PackageName = "CowboyPackUI";
		ResourceName = "OpenPackageNode";
		_cowboyPackageId = cowboyPackageId;
	}

	protected override void OnInit()
	{
		base.OnInit();
		_mainNode.GetChild("closeButton").onClick.Add(CloseBtnEvent);
	}
}
