/*
 * Shows up to three props chosen for the current battle mode in fixed slots. ReloadData runs in
 * Awake and again whenever a prop is added or removed during battle preparation or prop data
 * reloads. It fills one slot per chosen instance id and marks the remaining slots empty. Slots are
 * found by the names prop1Node to prop3Node, not through the bound fields.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace EducationUI
{
    public class PlayPropsNode : GComponent
    {
        public GImage background;
        public GTextField titleLabel;
        public PlayPropCellNode prop1Node;
        public PlayPropCellNode prop2Node;
        public PlayPropCellNode prop3Node;
        public GGroup propGrounp;

        public const string URL = "ui://i5c3g3lsi0ob8j";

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

        void Awake()
        {
            ReloadData();

            GameLib.NotificationCenter.NotificationCenter.Default.Register("BattlePrepareAddPropNotification", this,
                (GameLib.NotificationCenter.NotificationMessage msg) =>
                {
                    ReloadData();
                });

            GameLib.NotificationCenter.NotificationCenter.Default.Register("BattlePrepareRemovePropNotification", this,
                (GameLib.NotificationCenter.NotificationMessage msg) =>
                {
                    ReloadData();
                });

            GameLib.NotificationCenter.NotificationCenter.Default.Register(PropNotification.DataReload, this,
                (GameLib.NotificationCenter.NotificationMessage msg) =>
                {
                    ReloadData();
                });
        }

        void OnDestroy()
        {
            GameLib.NotificationCenter.NotificationCenter.Default.RemoveRegister(this);
        }

        public void ReloadData()
        {
            // Ids come from the handler's current BattleModeType, so changing the mode changes
            // which list is shown.
            var propInstanceIds = DataHandler<BattlePrepareDataHandler>.Instance.GetCurrentPropInstanceIds(DataHandler<BattlePrepareDataHandler>.Instance.BattleModeType);
            int count = 0;
            foreach (var value in propInstanceIds)
            {
                // Slot index follows list order. A fourth id would look for a child named
                // prop4Node.
                PlayPropCellNode cell = GetCellNodeAtIndex(count);
                var data = DataHandler<PropDataHandler>.Instance.GetCacheData(value);
                // An id with no cached data empties its own slot without skipping it, so later
                // props keep their positions.
                if (data == null)
                {
                    cell.status.selectedPage = "none";
                }
                else
                {
                    cell.status.selectedPage = "normal";
                    cell.icon = data.propData.GetObjectData.Url;
                    cell.text = Common.LocalizedStringForKey(data.propData.GetObjectData.Title);
                    CommonUI.StarGradeNode star = cell.starNode as CommonUI.StarGradeNode;
                    // The number of stars equals the prop's grade.
                    star.list.numItems = data.propData.grade;
                }
                count++;
            }

            // Clears the slots past the list's end. For example, with one id, slots 2 and 3 are
            // set to none. With three or more ids the loop does nothing.
            for (int i = propInstanceIds.Count; i < 3; ++i)
            {
                PlayPropCellNode cell = GetCellNodeAtIndex(i);
                cell.status.selectedPage = "none";
            }
        }

        public PlayPropCellNode GetCellNodeAtIndex(int index)
        {
            // Index 0 maps to prop1Node. The lookup is by child name.
            return this.GetChild(string.Format("prop{0}Node", index + 1)) as PlayPropCellNode;
        }

        public static PlayPropsNode CreateInstance()
        {
            return (PlayPropsNode)UIPackage.CreateObject("EducationUI", "PlayPropsNode");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            background = (GImage)this.GetChildAt(0);
            titleLabel = (GTextField)this.GetChildAt(1);
            prop1Node = (PlayPropCellNode)this.GetChildAt(2);
            prop2Node = (PlayPropCellNode)this.GetChildAt(3);
            prop3Node = (PlayPropCellNode)this.GetChildAt(4);
            propGrounp = (GGroup)this.GetChildAt(5);
        }
    }
}
