using FairyGUI;

/// <summary>
/// A manto's info: its name and layer; the close button closes it.
/// </summary>
public class MantoInfoWindow : PopupWindow<GComponent>
{
	private BaseUISource _uiSource;

	private MantoData _mantoData;

	public MantoInfoWindow(MantoData mantoData)
	{
		_mantoData = mantoData;
		_uiSource = new BaseUISource(true, new string[] { "MantoInfoUI" });
		AddUISource(_uiSource);
		PackageName = "MantoInfoUI";
		ResourceName = "MantoInfoNode";
	}

	protected override void OnInit()
	{
		base.OnInit();
		_mainNode.GetChild("title").text = _mantoData.config.Name;
		_mainNode.GetChild("layerLabel").text = _mantoData.id.toString();
		_mainNode.GetChild("closeButton").onClick.Add(CloseBtnEvent);
	}
}
