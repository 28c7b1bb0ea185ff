/// <summary>
/// Shows a feedback popup with the app version and the user's hashId as "VERSION:x" and "ID:y"
/// labels. Its community button opens a fixed web page through Application.OpenURL. The UI package
/// added in the constructor is removed in Dispose.
/// </summary>
public class FeedbackNodeWindow : PopupWindow<FeedbackUI.FeedbackNode>
{
	private BaseUISource _uiSource;

	public FeedbackNodeWindow() : base()
	{
		_uiSource = new BaseUISource(true, new string[]{
            "FeedbackUI"
        });
		AddUISource(_uiSource);
		PackageName = "FeedbackUI";
		ResourceName = "FeedbackNode";
	}

	public override void Dispose()
	{
		_uiSource.RemovePackage();
		base.Dispose();
	}

	protected override void OnInit()
	{
		base.OnInit();

		CanAppQuit = true;
		ProhibitAppQuit = true;
		_mainNode.versionLabel.text = string.Format("VERSION:{0}", UnityEngine.Application.version);
		_mainNode.idLabel.text = string.Format("ID:{0}", DataHandler<UserDataHandler>.Instance.GameUserData.hashId);
		_mainNode.communityBtn.onClick.Add(CommunityBtnEvent);
	}

	private void CommunityBtnEvent()
	{
		UnityEngine.Application.OpenURL("https://community.example/groups/feedback/");
	}
}
