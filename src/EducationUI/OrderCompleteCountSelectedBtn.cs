/*
 * A FairyGUI button for one batch-count option. Setting Count rewrites its title and updates
 * isAll. SelectIndex records the button's place in the option list, and a click passes it back to
 * the selector node. ConstructFromXML binds the title label during construction, so Count can be
 * set only after that.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace EducationUI
{
    /// <summary>
    /// One batch-count option; a Count of 0 means "all".
    /// </summary>
    public class OrderCompleteCountSelectedBtn : GButton
    {
        /// <summary>
        /// The parent node's Reload sets this to the button's zero-based list position, and
        /// OrderCellNode.SelectButtonEvent copies it into the parent's SelectIndex.
        /// </summary>
        public int SelectIndex;
        public bool isAll;
        private long _count;
        public GTextField titleLabel;
        public GGraph guideTouchNode;
        public const string URL = "ui://i5c3g3ls9tz3tadit4";
        public long Count
        {
            get
            {
                return _count;
            }
            set
            {
                _count = value;
                // Zero sets isAll, which OrderCellNode.ReloadCost checks to work out the real
                // count from the order.
                if (_count == 0L)
                {
                    titleLabel.text = Common.LocalizedStringForKey("orderAll", true);
                    isAll = true;
                    return;
                }
                // For example, a count of 5 shows X5.
                titleLabel.text = string.Format("X{0}", _count);
                isAll = false;
            }
        }
        public override void ConstructFromResource()
        {
            base.ConstructFromResource();
            Awake();
        }
        public override void Dispose()
        {
            OnDestroy();
            base.Dispose();
        }
        private void Awake()
        {
        }
        private void OnDestroy()
        {
        }
        public static OrderCompleteCountSelectedBtn CreateInstance()
        {
            return (OrderCompleteCountSelectedBtn)UIPackage.CreateObject("EducationUI", "OrderCompleteCountSelectedBtn");
        }
        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            // The Count setter writes to titleLabel, so it must be bound here before any Count is
            // assigned.
            titleLabel = (GTextField)base.GetChildAt(0);
            guideTouchNode = (GGraph)base.GetChildAt(1);
        }
    }
}
