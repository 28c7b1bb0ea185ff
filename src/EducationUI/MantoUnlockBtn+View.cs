/**This is an automatically generated class by FairyGUI. Please do not modify it.**/

using FairyGUI;
using FairyGUI.Utils;

namespace EducationUI
{
    public partial class MantoUnlockBtn : GComponent
    {
        public const string URL = "ui://i5c3g3lst7fltaditu";

        /// <summary>
        /// Its pages are selected by index from the partial class: 0 normal, 1 locked and 2 coming
        /// soon.
        /// </summary>
        public Controller status;
        public GImage bg;
        public PropsChangeCellNode propsChangeNode;
        public GTextField previewLabel;
        public GLoader iconNode;
        public GTextField mantoIdLabel;
        /// <summary>
        /// Reload sets its icon from the first unlock cost, and CostUI writes the amount into its
        /// label.
        /// </summary>
        public MantoUnlockCostNode costNode;
        public GTextField contentLabel;
        public GTextField levelLabel;
        public GButton unlockBtn;
        /// <summary>
        /// Awake builds the spine animation on its saGrap and wires its click to the reward window,
        /// while ReloadRewardBtnView keeps it hidden.
        /// </summary>
        public MantoRewardBtn rewardBtn;
        public GTextField comeSoonLaebl;
        public Transition alertTra;

        public static MantoUnlockBtn CreateInstance()
        {
            // Ends with the same cast as the generated view, so the package object must be a
            // MantoUnlockBtn.
            return (MantoUnlockBtn)UIPackage.CreateObject("EducationUI", "MantoUnlockBtn");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Fields are bound by child index, so these indices must match the package layout.
            // Children 1 and 7 are not bound.
            status = GetControllerAt(0);
            bg = (GImage)GetChildAt(0);
            propsChangeNode = (PropsChangeCellNode)GetChildAt(2);
            previewLabel = (GTextField)GetChildAt(3);
            iconNode = (GLoader)GetChildAt(4);
            mantoIdLabel = (GTextField)GetChildAt(5);
            costNode = (MantoUnlockCostNode)GetChildAt(6);
            contentLabel = (GTextField)GetChildAt(8);
            levelLabel = (GTextField)GetChildAt(9);
            unlockBtn = (GButton)GetChildAt(10);
            rewardBtn = (MantoRewardBtn)GetChildAt(11);
            comeSoonLaebl = (GTextField)GetChildAt(12);

            // This first transition is looped by CostUI when the unlock cost is affordable and
            // stopped when it is not.
            alertTra = GetTransitionAt(0);
        }
    }
}
