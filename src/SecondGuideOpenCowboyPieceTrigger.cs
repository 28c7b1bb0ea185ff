/*
 * Guide trigger that fires when cached gold covers a composable cowboy piece. The constructor
 * registers for the second-piece reward show notification, and each notification calls
 * CheckCanOperation. ClearNotification removes that same registration. CheckTrigger takes the
 * first eligible piece in list order and stores its id in GuideConfig.ExtraData under "pieceId".
 */
using GameLib.NotificationCenter;

public class SecondGuideOpenCowboyPieceTrigger : GuideTrigger
{
    private const string CheckGuideOpenCowboyPieceTriggerKey = "CheckGuideOpenCowboyPieceTrigger";

    public SecondGuideOpenCowboyPieceTrigger()
    {
        NotificationCenter.Default.Register("GuideStepSecondPieceRewardShowNotification",
            CheckGuideOpenCowboyPieceTriggerKey, OnShowEvent);
    }

    private void OnShowEvent(NotificationMessage msg)
    {
        CheckCanOperation();
    }

    protected override void ClearNotification()
    {
        NotificationCenter.Default.RemoveRegister("GuideStepSecondPieceRewardShowNotification",
            CheckGuideOpenCowboyPieceTriggerKey, OnShowEvent);
    }

    protected override void CheckTrigger()
    {
        // Reset first so every early return leaves the trigger off.
        Triggered = false;
        if (EducationUI.EducationNode.educationNode == null) return;
        var pieceList = DataHandler<CowboyPieceDataHandler>.Instance.getCowboyPieceDatas();

        var cachedResourceData = DataHandler<ResourceDataHandler>.Instance.GetCacheData(ResourceType.Gold);

        var foundPiece = false;
        var canOpenPieceId = 0;
        foreach (var current in pieceList)
        {
            // Skips pieces that cannot compose or cost more gold than the shown count.
            if (!current.CanCompose || cachedResourceData.ShowCount < current.NeedGold) continue;
            foundPiece = true;
            canOpenPieceId = current.Id;
            break;
        }

        // An eligible piece whose id is 0 counts as none found.
        if (!foundPiece || canOpenPieceId == 0) return;

        // Clearing drops extra data from earlier checks before the id is written.
        GuideConfig.ExtraData.Clear();
        GuideConfig.ExtraData["pieceId"] = canOpenPieceId;

        Triggered = true;
    }
}
