/*
 * Fires its guide whenever the cowboy tier-upgrade window notification arrives, as long as the
 * education UI node exists; there are no other conditions.
 */
using GameLib.NotificationCenter;


using NotificationMessage = GameLib.NotificationCenter.NotificationMessage;

public class CheckUpgradeTierTrigger : GuideTrigger
{
     private const string CheckUpgradeTierTriggerKey = @"CheckUpgradeTierTrigger";
    public CheckUpgradeTierTrigger():base()
    {
        NotificationCenter.Default.Register("GuideCowboyUpgradeTierWindowNotification", CheckUpgradeTierTriggerKey, UpgradeTierEvent);
    }

    protected override void ClearNotification()
    {
        NotificationCenter.Default.RemoveRegister("GuideCowboyUpgradeTierWindowNotification", CheckUpgradeTierTriggerKey, UpgradeTierEvent);
    }

    private void UpgradeTierEvent(NotificationMessage msg)
    {
        CheckCanOperation();
    }

    override protected void CheckTrigger()
    {
        // Resetting first means a missing education node leaves Triggered false rather than
        // keeping an earlier true.
        this.Triggered = false;

        if(EducationUI.EducationNode.educationNode == null) return;

        this.Triggered = true;
    }
}
