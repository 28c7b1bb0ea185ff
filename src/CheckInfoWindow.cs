using FairyGUI;

/// <summary>
/// The info of an object: CheckInfoUI's CheckInfoNode with its icon, title and description; the
/// close button closes it.
/// </summary>
public class CheckInfoWindow : PopupWindow<GComponent>
{
	private BaseUISource _uiSource;

	private ObjectData _objectData;

	public CheckInfoWindow(ObjectData objectData, string type)
	{
		_uiSource = new BaseUISource(true, new string[] { "CheckInfoUI" });
		AddUISource(_uiSource);
		PackageName = "CheckInfoUI";
		ResourceName = "CheckInfoNode";
		_objectData = objectData;
	}

	protected override void OnInit()
	{
		base.OnInit();
		_mainNode.GetChild("closeButton").onClick.Add(CloseBtnEvent);
		_mainNode.GetChild("icon").icon = _objectData.Url;
		_mainNode.GetChild("titleLabel").text = Common.LocalizedStringForKey(_objectData.Title);
		_mainNode.GetChild("descLabel").text = Common.LocalizedStringForKey(_objectData.Desc);
	}
}
