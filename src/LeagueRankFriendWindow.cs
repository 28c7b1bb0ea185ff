/*
 * Shows the league rank popup for friends, with an OK button that closes it. Once the window is
 * shown, it prepares the node's exceeded animation, but only when the node reports it has one.
 */
using LeagueRankUI;


public class LeagueRankFriendWindow : PopupWindow<LeagueRankFriendMainNode>
{
    private BaseUISource _uiSource;

    public LeagueRankFriendWindow() : base()
    {
        _uiSource = new BaseUISource(splitPackage:true,names:new string[] { "LeagueRankUI" });
        AddUISource(_uiSource);
        PackageName = "LeagueRankUI";
        ResourceName = "LeagueRankFriendMainNode";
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

    protected override void OnShown()
    {
        base.OnShown();
        // Runs after the base shown step, so the node is already on screen when its animation is
        // prepared.
        if (_mainNode.HadAnimation)
            _mainNode.PlayExceededAnimationPrepare();
    }

}
