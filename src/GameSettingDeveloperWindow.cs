/// <summary>
/// Shows a developer credits popup from the "GameCreditsUI" package. Any click on the window runs
/// CloseBtnEvent, and that handler is removed again in Dispose.
/// </summary>
public class GameSettingDeveloperWindow : PopupWindow<GameCreditsUI.GameSettingDeveloperNode>
{
	private BaseUISource _uiSource;

	public GameSettingDeveloperWindow() : base()
	{
		_uiSource = new BaseUISource(true, new string[]{
                "GameCreditsUI"
        });
		AddUISource(_uiSource);
		PackageName = "GameCreditsUI";
		ResourceName = "GameSettingDeveloperNode";
	}

	protected override void OnInit()
	{
		base.OnInit();

		onClick.Add(CloseBtnEvent);
	}

	public override void Dispose()
	{
		_uiSource.RemovePackage();

		onClick.Remove(CloseBtnEvent);
		base.Dispose();
	}
}
