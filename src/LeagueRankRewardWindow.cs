/*
 * Shows the league rank reward popup, whose OK button closes it. Closing by any route through
 * CloseBtnEvent first queues the email window option with the popup manager.
 */
using LeagueRankUI;

public class LeagueRankRewardWindow : PopupWindow<LeagueRankGetRewardMain>
{
    private BaseUISource _uiSource;

    public LeagueRankRewardWindow() : base()
    {
        _uiSource = new BaseUISource(splitPackage: true, names: new string[] { "LeagueRankUI" });
        AddUISource(_uiSource);
        PackageName = "LeagueRankUI";
        ResourceName = "LeagueRankGetRewardMain";
    }

    public override void Dispose()
    {
        base.Dispose();
        _uiSource.RemovePackage();
    }

    protected override void OnInit()
    {
        base.OnInit();
        _mainNode.mainNode.okBtn.onClick.Add(CloseBtnEvent);
    }

    public override void CloseBtnEvent()
    {
        // Queued before the base close runs, so the option is already in place when this window
        // goes away.
        SingletonData<PopupManager>.Instance.AddPopupOption(PopupNodeOption.EmailWindowNode);
        base.CloseBtnEvent();
    }
}
