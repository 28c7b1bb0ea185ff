/*
 * Shows the league reached at season end and the final rewards for it. Awake reads the cup count
 * from the final result and looks up the matching league data. It sets that league's icon and
 * name, then sizes the reward list from the reward config for the league's final reward id. The
 * renderer fills each reward cell from that same list.
 */
using FairyGUI;
using System.Collections.Generic;

namespace LeagueRankUI
{
    public partial class LeagueRankGetRewardMain : GComponent
    {
        private List<ObjectKeyCount> _rewardList;

        public GetRewardMainNode mainNode;

        public override void ConstructFromResource ()
        {
            base.ConstructFromResource();

            Awake();
        }

        public override void Dispose ()
        {
            OnDestroy();

            base.Dispose();
        }

        private void Awake ()
        {
            // A missing cup entry falls back to 0 before the league lookup.
            Dictionary<string, object> finalResult = DataHandler<LeagueRankDataHandler>.Instance.GetFinalResult();
            int cup = DictionaryConvert.intValue(finalResult, "cup", 0);
            LeagueRankData rankData = DataHandler<LeagueRankDataHandler>.Instance.GetLeagueRankData(cup);

            mainNode.iconNode.icon = rankData.ResourceUrl;
            mainNode.rankNameLabel.text = rankData.Name;
            mainNode.rewardList.itemRenderer = ListItemRenderer;

            _rewardList = ConfigHandler<RewardDataHandler>.Instance.GetRewardData(rankData.FinalRewardId);
            mainNode.rewardList.numItems = _rewardList.Count;
        }

        private void ListItemRenderer (int index, GObject obj)
        {
            LeagueRankBigRewardNode node = obj as LeagueRankBigRewardNode;
            ObjectKeyCount info = ListConvert.objectValue(_rewardList, index);
            ObjectData data = ConfigHandler<ObjectDataHandler>.Instance.GetObjectConfig(info.key);
            // The display image is preferred; the plain object image is used only when ShowUrl is
            // null.
            if (data.ShowUrl != null)
            {
                node.iconNode.url = data.ShowUrl;
            }
            else
            {
                node.iconNode.url = data.Url;
            }
            // Counts render with an X prefix, so a count of 5 shows as X5.
            node.countLabel.text = "X" + info.count;
        }

        private void OnDestroy ()
        {
        }

        public static LeagueRankGetRewardMain CreateInstance ()
        {
            return (LeagueRankGetRewardMain)UIPackage.CreateObject("LeagueRankUI", "LeagueRankGetRewardMain");
        }

        public const string URL = "ui://m27vcfavxclinl";

        public override void ConstructFromXML (FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            mainNode = (GetRewardMainNode)this.GetChildAt(0);
        }
    }
}
