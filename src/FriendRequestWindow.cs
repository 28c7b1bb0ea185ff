/*
 * Lists pending friend requests, newest first, and lets the player accept them in one action up to
 * the friend limit. Opening the window reports that new requests were seen when the handler has
 * any. The list reloads whenever the player summary result arrives. After a successful
 * confirmation, the window closes itself once no requests remain.
 */
using System.Collections.Generic;
using GameLib.NotificationCenter;
using GameHTTP;
using EducationUI;

public class FriendRequestWindow : PopupWindow<FriendRequestNode>
{
    private BaseUISource _uiSource;
    private List<FriendData> _requestDatas;
    
    public FriendRequestWindow() : base()
    {
        _uiSource = new BaseUISource(true, new string[]{
            "EducationUI"
            });
        AddUISource(_uiSource);
        PackageName = "EducationUI";
        ResourceName = "FriendRequestNode";
    }
    
    public override void Dispose()
    {
        _uiSource.RemovePackage();
        NotificationCenter.Default.RemoveRegister(FriendDataHandler.PlayerSummaryResult, this);
        NotificationCenter.Default.RemoveRegister(FriendDataHandler.ConfirmFriendResult, this);
        base.Dispose ();
    }

    protected override void OnInit()
    {
        base.OnInit();
        _mainNode.friendList.itemRenderer = itemRenderer;
        _mainNode.acceptBtn.onClick.Add(acceptBtnEvent);

        FriendDataHandler handler = DataHandler<FriendDataHandler>.Instance;
        // When there are new requests, the handler is told the friend window is showing and the
        // server is asked to update the new-friend status.
        if (handler.hasNewFriendRequest)
        {
            handler.isShowFriendWindow = true;
            handler.WebUpdateNewFriendStatus();
        }

        NotificationCenter.Default.Register(FriendDataHandler.PlayerSummaryResult, this, (msg) =>
        {
            reload();
        });
        NotificationCenter.Default.Register(FriendDataHandler.ConfirmFriendResult, this, (msg) =>
        {
            HTTPMessage message = msg.UserInfo as HTTPMessage;
            // Only a successful confirmation re-reads the requests, and an empty result closes the
            // window.
            if (message.ErrorCode == ServerErrorCode.NO_ERROR)
            {
                _requestDatas = DataHandler<FriendDataHandler>.Instance.RequestDatas;
                if (_requestDatas.Count == 0)
                {
                    CloseBtnEvent();
                }
            }
        });
        reload();

        Common.SetBoolToUserDefaults(true, "ShowFriendRequest");
    }
    
    private void reload()
    {
        _requestDatas = DataHandler<FriendDataHandler>.Instance.RequestDatas;
        // The negated comparison sorts times in descending order. Times 5 and 9 come out as 9,
        // then 5.
        _requestDatas.Sort((FriendData x, FriendData y) => 
        {
            return -x.time.CompareTo(y.time);
        });
        // The list is cleared first and then refilled with one cell per request, so each cell is
        // rendered again from the sorted data.
        _mainNode.friendList.numItems = 0;
        _mainNode.friendList.numItems = _requestDatas.Count;
    }

    private void itemRenderer(int index, object obj)
    {
        PlayerRequstCellNode cellNode = obj as PlayerRequstCellNode;
        cellNode.FriendData = _requestDatas[index];
    }
    
    private void acceptBtnEvent()
    {
        List<FriendData> friends = DataHandler<FriendDataHandler>.Instance.FriendDatas;
        List<int> ids = new List<int> ();
        // Ids are added in list order, newest first, until the current friends plus the chosen ids
        // reach the configured Max. With Max 50, 48 friends and 5 requests, two ids are sent.
        // Because the check comes after the add, at least one id is sent whenever any request
        // exists.
        foreach (FriendData data in _requestDatas)
        {
            ids.Add(data.userId);
            if (friends.Count + ids.Count >= DataHandler<FriendDataHandler>.Instance.FriendConfig.Max)
            {
                break;
            }
        }
        // With no requests, no server call is made.
        if (ids.Count > 0)
        {
            ServerErrorCode errorCode = DataHandler<FriendDataHandler>.Instance.WebConfirmFriend (ids);
            if (errorCode != ServerErrorCode.NO_ERROR)
            {
                PopupManager.ProcessErrorCode (errorCode);
            }
        }
    }
}
