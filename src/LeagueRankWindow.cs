/*
 * Shows the main league rank popup from the LeagueRankUI package. It adds no handlers of its own
 * beyond what the base window sets up.
 */
using LeagueRankUI;

public class LeagueRankWindow : PopupWindow<LeagueRankMainNode>
{
    private BaseUISource _uiSource;

    public LeagueRankWindow() : base()
    {
        _uiSource = new BaseUISource(splitPackage: true, names: new string[] { "LeagueRankUI" });
        AddUISource(_uiSource);
        PackageName = "LeagueRankUI";
        ResourceName = "LeagueRankMainNode";
    }

    public override void Dispose()
    {
        base.Dispose();
        _uiSource.RemovePackage();
    }

    protected override void OnInit()
    {
        base.OnInit();
    }
}
