/*
 * Shows a button that opens the share window and keeps its red dot matched to the share-reward
 * flag. Awake hooks the click and registers three notifications that each recompute the dot.
 * Dispose removes those same registrations before the base class is torn down.
 */
using FairyGUI;
using GameLib.NotificationCenter;

namespace EducationUI
{
    /// <summary> FB分享奖励入口按钮</summary>
    public class FbShareRewardBtn : GButton
    {
        public GGraph downGraph;
        public GGraph upGraph;
        public GImage redPoint;
        public const string URL = "ui://i5c3g3lsidowtadisd";

        public override void ConstructFromResource()
        {
            // The base call runs first so the child fields set in ConstructFromXML exist before
            // Awake reads redPoint.
            base.ConstructFromResource();
            Awake();
        }

        public override void Dispose()
        {
            // Each notification registered in Awake is removed in OnDestroy, so adding a
            // registration there needs a matching removal here.
            OnDestroy();
            base.Dispose();
        }

        private void OnDestroy()
        {
            NotificationCenter.Default.RemoveRegister(ShareDataHandler.DataReload, this);
            NotificationCenter.Default.RemoveRegister("GetShareWantedRewardCountNotification", this);
            NotificationCenter.Default.RemoveRegister(UnlockSystemDataHandler.DataReload, this);
        }

        private void Awake()
        {
            onClick.Add(ClickBtnEvent);

            NotificationCenter.Default.Register(ShareDataHandler.DataReload, this, msg =>
            {
                ReloadBtn();
            });
            
            NotificationCenter.Default.Register(UnlockSystemDataHandler.DataReload, this, msg =>
            {
                // A message without a source cannot be matched against a system name.
                if (msg.Source == null)
                {
                    return;
                }
                var systemName = msg.Source.toString();
                if (systemName == "shareCriminal")
                {
                    // The dot is worked out again from the reward flag when the share system
                    // reports a reload.
                    ReloadBtn();
                }
            });

            NotificationCenter.Default.Register("GetShareWantedRewardCountNotification", this, msg =>
            {
                ReloadBtn();
            });

            // Sets the dot once at construction, so it reflects current data without waiting for a
            // notification.
            ReloadBtn();
        }

        /// <summary>
        /// The red dot follows the share-reward flag directly.
        /// </summary>
        private void ReloadBtn()
        {
            redPoint.visible = DataHandler<ShareDataHandler>.Instance.isShareWantedReward;
        }

        private void ClickBtnEvent()
        {
	        // Every click opens the window with type None and a default condition info, whatever
	        // the dot shows.
	        SingletonData<PopupManager>.Instance.ShowWindow(new ShareCriminalWindow(ShareCriminalType.None, default(TradeConditionInfo)));
        }

        public static FbShareRewardBtn CreateInstance()
        {
            return (FbShareRewardBtn)UIPackage.CreateObject("EducationUI", "FbShareRewardBtn");
        }

        /// <summary>
        /// Child indices must match the layout order in the UI package.
        /// </summary>
        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            downGraph = (GGraph)GetChildAt(0);
            // Children 1 and 3 are not bound to any field.
            upGraph = (GGraph)GetChildAt(2);
            redPoint = (GImage)GetChildAt(4);
        }

    }
}
