/*
 * Popup window for friend invites, shown in one of three tab modes. The constructor sets up the
 * FriendInviteUI package and stores the requested mode. OnInit passes that mode to the main node,
 * wires the close button and subscribes to two notifications. An invite-code result opens a reward
 * alert, and an invite data reload refreshes the view. Dispose removes both registrations and then
 * releases the package.
 */
using FriendInviteUI;
using GameLib.NotificationCenter;

/// <summary>
/// Mode passed to FriendInviteMainNode through its type field.
/// </summary>
public enum FriendInviteTabType
{
    Node,
    ShowCode,
    EnterCode
}

public class FriendInviteWindow : PopupWindow<FriendInviteMainNode>
{
    private BaseUISource _uiSource;
    private FriendInviteTabType _type;

    /// <summary>
    /// With no argument, the window opens on ShowCode.
    /// </summary>
    public FriendInviteWindow(FriendInviteTabType type = FriendInviteTabType.ShowCode)
    {
        InitView();
        // The mode is only stored here; OnInit copies it onto _mainNode after base.OnInit.
        _type = type;
    }

    void InitView()
    {
        _uiSource = new BaseUISource(true, "FriendInviteUI");
        this.AddUISource(_uiSource);

        this.PackageName = "FriendInviteUI";
        this.ResourceName = "FriendInviteMainNode";
    }

    protected override void OnInit()
    {
        base.OnInit();
        _mainNode.type = _type;
        (_mainNode.contentNode.closeButton).onClick.Add(CloseBtnEvent);
        // The message payload is ignored; any invite-code result opens the same reward alert.
        NotificationCenter.Default.Register(UserDataHandler.InviteCodeResult, this, (msg) => { UserInviteCodeResult(); });
        NotificationCenter.Default.Register(UserInviteDataHandler.DataReload, this, (msg) => { ReloadDataView();}) ; //UserInviteDataReload
    }

    private void ReloadDataView()
    {
        _mainNode.ReloadView();
    }

    void UserInviteCodeResult()
    {
        // Reward list comes from the reward config entry named by the common config's
        // inviteCodeReward, then is shown in an AlertRewardWindow through PopupManager.
        var list = ConfigHandler<RewardDataHandler>.Instance.GetRewardList(ConfigHandler<CommonDataHandler>.Instance.inviteCodeReward);
        var window = new AlertRewardWindow(Common.LocalizedStringForKey("THANK YOU!"), list, null);
        SingletonData<PopupManager>.Instance.ShowWindow(window);
    }

    override public void Dispose()
    {
        // Removes both registrations from OnInit, matched by name and by this window as owner.
        NotificationCenter.Default.RemoveRegister(UserDataHandler.InviteCodeResult, this, null);
        NotificationCenter.Default.RemoveRegister(UserInviteDataHandler.DataReload, this, null) ; //UserInviteDataReload
        _uiSource.RemovePackage();
        base.Dispose();
    }

}
