/*
 * One title row of the league list: it shows a league's name, minimum cups, icon and final
 * rewards. It also shows a live countdown to season end, but only for the player's own league.
 * ReloadView takes the row dictionary from the list renderer, reads the LeagueRankData under
 * "data", sets the locked or normal look and refills the rewards. A one-second repeating timer
 * started in Awake drives UpdateTime until Dispose removes it through OnDestroy.
 */
using FairyGUI;
using System.Collections.Generic;

namespace LeagueRankUI
{
    public partial class LeagueRankInfoNode : GComponent
    {
        private Dictionary<string, object> _data;
        private bool _isMyRank;
        private List<ObjectKeyCount> _rewardList;

        public Controller status;
        public LeagueRankTitleNode titleNode;
        public GImage bg;
        public GLabel rankIcon;
        public GTextField titleLabel;
        public TimeNode timeNode;
        public GGroup timeGrounp;
        public LeagueRankRewardContentNode rewardNode;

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
            titleNode.infoBtn.onClick.Add(leagueRankInfoEvent);
            // Interval of 1 s with repeat -1, so it has no limit. The matching Remove in OnDestroy
            // stops the callback with the component.
            Timers.inst.Add(1, -1, UpdateTime);

            rewardNode.rewardList.itemRenderer = ListItemRenderer;
        }

        private void OnDestroy ()
        {
            Timers.inst.Remove(UpdateTime);
        }

        private void leagueRankInfoEvent ()
        {
        }

        /// <summary>
        /// Does nothing for other leagues, leaving their time text as is. The remaining seconds are
        /// FinalTime minus NTPManger's time. At zero or below it shows 00:00:00; above 86400 (one
        /// day) it uses Common.RemainingTimeWDH; otherwise it uses Common.RemainingTimeHMS.
        /// </summary>
        private void UpdateTime (object param = null)
        {
            if (_isMyRank == false)
            {
                return;
            }
            int currTime = DataHandler<LeagueRankDataHandler>.Instance.FinalTime - NTPManger.Instance.time;
            if (currTime <= 0)
            {
                timeNode.text = "00:00:00";
            }
            else if (currTime > 86400)
            {
                timeNode.text = Common.RemainingTimeWDH(currTime, 3);
            }
            else
            {
                timeNode.text = Common.RemainingTimeHMS(currTime, 3);
            }
        }

        /// <summary>
        /// Each reward resolves its object config by key. ShowUrl wins over Url when set, and a
        /// count of 3 shows as X3.
        /// </summary>
        private void ListItemRenderer (int index, GObject obj)
        {
            LeagueRankRewardNode node = obj as LeagueRankRewardNode;
            ObjectKeyCount info = ListConvert.objectValue(_rewardList, index);
            ObjectData data = ConfigHandler<ObjectDataHandler>.Instance.GetObjectConfig(info.key);
            if (data.ShowUrl != null)
            {
                node.iconNode.url = data.ShowUrl;
            }
            else
            {
                node.iconNode.url = data.Url;
            }
            node.countLabel.text = "X" + info.count;
        }

        /// <summary>
        /// The row dictionary must hold a LeagueRankData under "data". _isMyRank then picks the
        /// normal or lock page for the row and the normal or gray page for the icon.
        /// </summary>
        public void ReloadView (Dictionary<string, object> data)
        {
            _data = data;

            LeagueRankData rankData = DictionaryConvert.objectValue(_data, "data", null) as LeagueRankData;
            titleNode.titleLabel.text = rankData.Name;
            CommonUI.CupNode cupNode = titleNode.cupNode as CommonUI.CupNode;
            // The cup threshold shows as the minimum plus a sign, for example 1200+.
            cupNode.countLabel.text = rankData.MinCup + "+";
            rankIcon.icon = rankData.ResourceUrl;
            _isMyRank = rankData.IsMyRank();
            status.selectedPage = _isMyRank ? "normal" : "lock";

            CommonUI.LeagueIconNode iconNode = rankIcon as CommonUI.LeagueIconNode;
            iconNode.status.selectedPage = _isMyRank ? "normal" : "gray";

            // Called at once so the countdown is filled before the first timer tick.
            UpdateTime();

            _rewardList = ConfigHandler<RewardDataHandler>.Instance.GetRewardData(rankData.FinalRewardId);
            rewardNode.rewardList.numItems = _rewardList.Count;
        }

        public static LeagueRankInfoNode CreateInstance ()
        {
            return (LeagueRankInfoNode)UIPackage.CreateObject("LeagueRankUI", "LeagueRankInfoNode");
        }

        public const string URL = "ui://m27vcfav1112nc";

        public override void ConstructFromXML (FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            status = this.GetControllerAt(0);
            titleNode = (LeagueRankTitleNode)this.GetChildAt(0);
            bg = (GImage)this.GetChildAt(1);
            rankIcon = (GLabel)this.GetChildAt(2);
            titleLabel = (GTextField)this.GetChildAt(3);
            timeNode = (TimeNode)this.GetChildAt(4);
            timeGrounp = (GGroup)this.GetChildAt(5);
            rewardNode = (LeagueRankRewardContentNode)this.GetChildAt(6);
        }
    }
}
