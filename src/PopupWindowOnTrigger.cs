/*
 * Guide trigger that fires when a particular popup is the top window. It is re-checked each time a
 * popup is shown or hidden: both notifications go to the same handler, which calls the base
 * CheckCanOperation. ClearNotification removes the same two registrations under the same key.
 */
using GameLib.MVC.Handler;
using GameLib.NotificationCenter;

public class PopupWindowOnTrigger : GuideTrigger {
    const string PopupWindowOnTriggerKey = "PopupWindowOnTrigger";
    public PopupWindowOnTrigger() {
        NotificationCenter.Default.Register(NotificationDefine.PopupWindowOnShowNotification, PopupWindowOnTriggerKey, OnShowEvent);
        NotificationCenter.Default.Register(NotificationDefine.PopupWindowOnHideNotification, PopupWindowOnTriggerKey, OnShowEvent);
    }
    void OnShowEvent(NotificationMessage msg) {
        CheckCanOperation();
    }

    protected override void ClearNotification() {
        NotificationCenter.Default.RemoveRegister(NotificationDefine.PopupWindowOnShowNotification, PopupWindowOnTriggerKey, OnShowEvent);
        NotificationCenter.Default.RemoveRegister(NotificationDefine.PopupWindowOnHideNotification, PopupWindowOnTriggerKey, OnShowEvent);
    }

    protected override void CheckTrigger() {
        // The configured trigger's ResourceName is passed to PopupManager.CheckTopWindow, and the
        // result is assigned straight to Triggered, so a later check can also clear it.
        Triggered = SingletonData<PopupManager>.Instance.CheckTopWindow(GuideConfig.Trigger.ResourceName);
    }

}
