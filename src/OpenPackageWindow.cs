using FairyGUI;
using GameHTTP;
using GameLib.NotificationCenter;

/// <summary>
/// The opening of a character pack: CowboyPackUI's OpenPackageNode, shown while the pack's use
/// goes to the server. The use answer names the foreman that the pack gave (foremanId; its record
/// comes with the answer's changes): the node shows its name, head, level and stars, and where the
/// ad module offers an upgrade for its kind's grade, OpenPackageAdWindow offers it over the node,
/// which shows the foreman again once the offer is taken. Its close button closes it.
/// </summary>
public class OpenPackageWindow : PopupWindow<GComponent>
{
	private BaseUISource _uiSource;

	private int _cowboyPackageId;

	private ForemanData _foremanData;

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
		NotificationCenter.Default.Register(CowboyPackageDataHandler.UseResult, this, msg =>
		{
			if (((HTTPRequest)msg.Source).Params.intValue("cowboyPackageId") == _cowboyPackageId)
			{
				ShowForeman(((HTTPMessage)msg.UserInfo).Data.toDictionary().intValue("foremanId"));
			}
		});
	}

	private void ShowForeman(int foremanId)
	{
		_foremanData = DataHandler<ForemanDataHandler>.Instance.GetCacheData(foremanId);
		ReloadForeman();
		if (DataHandler<AdModuleDataHandler>.Instance.AdModuleData.GetUpgradeCowboyAdData(_foremanData.ConfigData.DefaultGrade) != null)
		{
			SingletonData<PopupManager>.Instance.ShowWindow(new OpenPackageAdWindow(_foremanData, grade => ReloadForeman()));
		}
	}

	private void ReloadForeman()
	{
		ObjectData objectData = _foremanData.GetObjectData;
		_mainNode.GetChild("cowboyNameLabel").text = Common.LocalizedStringForKey(objectData.Title);
		_mainNode.GetChild("cowboyIcon").icon = objectData.Url;
		_mainNode.GetChild("levelLabel").text = string.Format(Common.LocalizedStringForKey("LV.{0}"), _foremanData.Level);
		((CommonUI.StarGradeNode)_mainNode.GetChild("starNode")).reload(_foremanData.Grade);
	}
}
