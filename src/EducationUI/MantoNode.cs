/*
 * Shared state of the mining list: the cached data rows, the header, cell and bottom heights that
 * the scroll methods multiply, the spin counters and key names, and lookups over live cells. The
 * list is virtual, so both lookups see only cells that are instantiated right now, and a row
 * scrolled out of view is not found. The header, the bottom node and the coming-soon cell are
 * skipped because they are either not cells or have no MantoData.
 */
using System.Collections.Generic;
using FairyGUI;

namespace EducationUI
{
    /// <summary>
    /// 挖矿界面
    /// </summary>
    public partial class MantoNode : GComponent
    {
        public bool TestShowUI = true;

        /// <summary>
        /// Snapshot of rows with Activate status, rebuilt on each ReloadData.
        /// </summary>
        public MantoData[] activatedMantoDatas { get; private set; }
        private float _mantoHeight;
        private float _mantoGroundHeight;
        private float _mantoLastHeight;
        /// <summary>
        /// Cached rows; ListItemRenderer and the scroll math index into this list.
        /// </summary>
        private List<MantoData> _mantoDatas;

        // 获取挖矿冒出来的
        public int collectMaxCountForSpin;
        public int collectCurrentCountForSpin;

        public const string ShowSpinEntryMantoId = "ShowSpinEntryMantoId";
        public const string SpinEntryDisappearTime = "SpinEntryDisappearTime";
        public const string SpinEntryAppearTime = "SpinEntryAppearTime";

        public int guideMantoId;

        /// <summary>
        /// Returns the first live cell whose data id matches, or null when none is found, including
        /// when it is off-screen.
        /// </summary>
        public MantoCellNode GetMantoCellNode(int mantoId)
        {
            MantoCellNode mantoCellNode = null;
            foreach (GObject child in list.GetChildren())
            {
                MantoCellNode mantoCell = child as MantoCellNode;

                if (mantoCell == null)
                {
                    continue;
                }

                if (mantoCell.MantoData == null)
                {
                    continue;
                }

                if (mantoCell.MantoData.id == mantoId)
                {
                    mantoCellNode = mantoCell;
                    break;
                }
            }
            return mantoCellNode;
        }
        
        /// <summary>
        /// Collects every live cell that has data; the order follows the list's children.
        /// </summary>
        public List<MantoCellNode> GetAllMantoCellNode()
        {
            List<MantoCellNode> mantoCellNodes = new List<MantoCellNode >();
            foreach (GObject child in list.GetChildren())
            {
                MantoCellNode mantoCell = child as MantoCellNode;

                if (mantoCell == null)
                {
                    continue;
                }

                if (mantoCell.MantoData == null)
                {
                    continue;
                }
                mantoCellNodes.Add(mantoCell);
            }
            return mantoCellNodes;
        }
    }
}
