/*
 * Shows a chest popup that takes two clicks. At first only the closed chest art is loaded. The
 * first click on the node switches the status controller to "open", loads the opened chest art and
 * fills the reward list from the result entries. A later click closes the window. Senior chest art
 * is used when bounty data was given, and normal art otherwise.
 */
using System.Collections.Generic;
using FairyGUI;

namespace BattlePrepareUI
{
    public class OpenChestWindow:PopupWindow<OpenChestNode>
    {
        private ChestData _chestData;
        private BountyData _bountyData;
        /// <summary>
        /// One entry per reward row. Its count sets the number of rows when the chest opens.
        /// </summary>
        private List<object> _result;

        public OpenChestWindow (ChestData chestData, List<object> result)
            : base()
        {
            _chestData = chestData;
            _result = result;
            PackageName = "BattlePrepareUI";
            ResourceName = "OpenChestNode";
        }

        public OpenChestWindow(BountyData bountyData, List<object> result)
        {
            _bountyData = bountyData;
            _result = result;
            PackageName = "BattlePrepareUI";
            ResourceName = "OpenChestNode";
        }


        protected override void OnInit()
        {
            base.OnInit();

            _mainNode.onClick.Add(MainBtnEvent);

            // The renderer is set here, before ReloadOpen sets numItems, because setting the count
            // draws each row through this callback.
            _mainNode.rewardList.itemRenderer = ListItemRenderer;


            ReloadClose();
        }

        public override void Dispose()
        {
            base.Dispose();
        }

        private void ReloadOpen()
        {
            _mainNode.rewardList.numItems = _result.Count;
            if (_bountyData != null)
            {
                _mainNode.openChest.url = UIPackage.NormalizeURL("ui://BattlePrepareUI/OpenSeniorChest");
            }
            else
            {
                _mainNode.openChest.url = UIPackage.NormalizeURL("ui://BattlePrepareUI/OpenNormalChest");
            }
        }

        private void ReloadClose()
        {
            if (_bountyData != null)
            {
                _mainNode.closeChest.url = UIPackage.NormalizeURL("ui://BattlePrepareUI/SeniorChestForOpen");
            }
            else
            {
                _mainNode.closeChest.url = UIPackage.NormalizeURL("ui://BattlePrepareUI/NormalChestForOpen");
            }
        }

        private void MainBtnEvent()
        {
            // Any page other than "close" counts as already open, so the click closes the window
            // instead.
            if (_mainNode.status.selectedPage == "close")
            {
                _mainNode.status.selectedPage = "open";
                ReloadOpen();
            }
            else
            {
                ClosePopupWindow(true);
            }
        }

        private void ListItemRenderer(int index, GObject obj)
        {
            // Each result entry is read as a dictionary and handed to the cell, which fills in its
            // own content.
            Dictionary<string, object> reward = ListConvert.dictionaryValue(_result, index);
            RewardCellNode rewardItem = obj as RewardCellNode;
            rewardItem.Reload(reward);
        }
    }
}
