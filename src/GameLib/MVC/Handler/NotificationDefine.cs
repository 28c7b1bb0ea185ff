/*
 * Keeps notification names as constants, so the code that posts a name and the code that observes
 * it use the same string.
 */
namespace GameLib.MVC.Handler
{
	/// <summary>
	/// Notification names shared by the main screen, the popup windows and the guide.
	/// </summary>
	public static class NotificationDefine
	{
		/// <summary>
		/// Each value equals its constant's name, and a post reaches only observers registered
		/// under that exact string.
		/// </summary>
		public const string EducationTabChangeNotification = "EducationTabChangeNotification";

		public const string BackHomeGuideCheckNotification = "BackHomeGuideCheckNotification";

		public const string GuideUnlockSystemNotification = "GuideUnlockSystemNotification";

		public const string PopupWindowOnShowNotification = "PopupWindowOnShowNotification";

		public const string PopupWindowOnHideNotification = "PopupWindowOnHideNotification";

		public const string RemindToSetForemanTriggerNotification = "RemindToSetForemanTriggerNotification";

		public const string GuideStepInRemindToSetForemanNotification = "GuideStepInRemindToSetForemanNotification";

		public const string GuideStepInRemindToUpgradeForemanNotification = "GuideStepInRemindToUpgradeForemanNotification";
	}
}
