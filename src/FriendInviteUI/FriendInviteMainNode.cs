/*
 * A FairyGUI component with two tabs: one shows the player's own invite code and one takes a
 * friend's code. ConstructFromXML binds the controller and children by index, and then Awake wires
 * the click handlers onto them. The tab buttons assign the `type` property, and its setter calls
 * ReloadView. ReloadView switches controller pages and fills the reward count and friend-count
 * labels from the config and data handlers.
 */
using FairyGUI;

namespace FriendInviteUI
{
public class FriendInviteMainNode : GComponent
{
	FriendInviteTabType _type;

	public Controller status;
	public FriendInviteNode contentNode;
	public GButton showCodeBtn;
	public GButton enterCodeBtn;

	public const string URL = "ui://qmqbc0dfdhx4d";

	/// <summary>
	/// The setter reloads the view on every assignment, even when the value is unchanged.
	/// </summary>
	public FriendInviteTabType type
	{
		get
		{
			return _type;
		}
		set
		{
			_type = value;
			ReloadView();
		}
	}

	public override void ConstructFromResource()
	{
		base.ConstructFromResource();
		this.Awake();
	}

	public override void Dispose()
	{
		this.OnDestroy();
		base.Dispose();
	}

	private void Awake()
	{
		showCodeBtn.onClick.Add(this.ShowCodeBtnEvent);
		enterCodeBtn.onClick.Add(this.EnterCodeBtnEvent);
		contentNode.invitBtn.onClick.Add(this.InvitBtnEvent);
		contentNode.enterBtn.onClick.Add(this.EnterBtnEvent);
		// The code shown to the player is the user's hashId converted to text.
		contentNode.showCodeNode.contentLabel.text = ObjectConvert.toString(DataHandler<UserDataHandler>.Instance.GameUserData.hashId, null);
	}

	private void OnDestroy()
	{

	}

	private void InvitBtnEvent()
	{
	}

	private void EnterBtnEvent()
	{
		string content = contentNode.inputCodeNode.inputLabel.text;
		// An empty code and codes longer than 20 UTF-8 bytes are rejected here.
		if (string.IsNullOrEmpty(content) || StringConvert.GetUTF8Length(content) > 20)
		{
			var alertWindow = new CommonUI.SimpleAlertWindow
			(
				string.Empty,
				Common.LocalizedStringForKey("输入code错误")
			);
			PopupManager.Instance.ShowWindow(alertWindow);
			return;
		}
		// A code that passes the checks goes straight to UserDataHandler, and this node changes
		// nothing locally.
		DataHandler<UserDataHandler>.Instance.WebGetInviteCodeReward(content);
	}
    
	private void ShowCodeBtnEvent()
	{
		type = FriendInviteTabType.ShowCode;
	}

	private void EnterCodeBtnEvent()
	{
		type = FriendInviteTabType.EnterCode;
	}

	public void ReloadView()
	{
		// Each branch below overwrites this starting value, so it only decides which reward list
		// is used.
		int itemListId = ConfigHandler<CommonDataHandler>.Instance.inviteCodeReward;
		if (_type == FriendInviteTabType.ShowCode)
		{
			status.selectedPage = "showCode";
			contentNode.status.selectedPage = "invit";
			itemListId = ConfigHandler<CommonDataHandler>.Instance.inviteReward;
		}
		else
		{
			status.selectedPage = "enterCode";
			contentNode.status.selectedPage = "enter";
			// When getInviteReward is true, the enter page is replaced by "prohibit", so the entry
			// form is not shown.
			if (DataHandler<UserInviteDataHandler>.Instance.getInviteReward)
			{
				contentNode.status.selectedPage = "prohibit";
			}
		    itemListId = ConfigHandler<CommonDataHandler>.Instance.inviteCodeReward;
		}
		
		// Only the count of the first reward in the chosen list is shown, for example "X5".
		contentNode.countLabel.text = "X" + ConfigHandler<RewardDataHandler>.Instance.GetFirstReward(itemListId).Count;
		// This renders as, for example, "(3/10)": the invite count over the configured limit.
		contentNode.friendCountLabel.text = string.Format("({0}/{1})", DataHandler<UserInviteDataHandler>.Instance.inviteCount, ConfigHandler<CommonDataHandler>.Instance.inviteLimitCount);
	}

	public static FriendInviteMainNode CreateInstance()
	{
		return (FriendInviteMainNode)UIPackage.CreateObject("FriendInviteUI", "FriendInviteMainNode");
	}

	public override void ConstructFromXML(FairyGUI.Utils.XML xml)
	{
		base.ConstructFromXML(xml);

		// Bindings go by child position, so reordering children in the package breaks these casts.
		status = this.GetControllerAt(0);
		contentNode = (FriendInviteNode)this.GetChildAt(0);
		showCodeBtn = (GButton)this.GetChildAt(1);
		enterCodeBtn = (GButton)this.GetChildAt(2);
	}
}
}
