/*
 * Watches for the battle-end notification, records the stage id it carries and asks the guide base
 * class to re-check; the trigger fires only when that stage equals the configured trigger stage
 * and the "bag" system is unlocked.
 */
using GameLib.NotificationCenter;


using NotificationMessage = GameLib.NotificationCenter.NotificationMessage;

public class BattleEndDevelopCowboyTrigger : GuideTrigger
{
    private const string BattleEndDevelopCowboyTriggerKey = @"BattleEndDevelopCowboyTrigger";

    private int _stageId = 0;

    public BattleEndDevelopCowboyTrigger():base()
    {
        NotificationCenter.Default.Register("GuideBattleEndDevelopCowboyNotification", BattleEndDevelopCowboyTriggerKey, BattleEndEvent);
    }

    private void BattleEndEvent(NotificationMessage msg)
    {
        // _stageId keeps the last reported stage until the next event; the payload is read as an
        // int with 0 passed as the default.
        _stageId = msg.UserInfo.toInt(0);
        CheckCanOperation();
    }

    protected override void ClearNotification()
    {
        NotificationCenter.Default.RemoveRegister("GuideBattleEndDevelopCowboyNotification", BattleEndDevelopCowboyTriggerKey, BattleEndEvent);
    }

    override protected void CheckTrigger()
    {
        this.Triggered = false;

        if(_stageId != this.GuideConfig.Trigger.StageId) return;

        this.Triggered = UnlockSystemDataHandler.Instance.isSystemUnlocked("bag", null);
    }
}
