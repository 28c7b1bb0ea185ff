/*
 * Lists the league tiers and their members in a popup. Awake binds the list, subscribes to two
 * notifications and requests the ranking. The data handler's DataReload notification then rebuilds
 * the rows from GetLeagueRankShowList and scrolls to the player. Each row is a dictionary whose
 * "type" picks the cell, and ListItemProvider and ListItemRenderer must agree on that mapping.
 * Dispose drops the subscriptions through OnDestroy.
 */
using FairyGUI;
using System.Collections.Generic;
using GameLib.NotificationCenter;

namespace LeagueRankUI
{
    public partial class LeagueRankMainNode : GComponent
    {
        /// <summary>
        /// Rows as dictionaries with a "type" string and, for Title and Member rows, a "data"
        /// object; null until the first DataReload.
        /// </summary>
        private List<Dictionary<string, object>> _listDatas;
        public GImage bg;
        public GLabel popupTitle;
        public GButton closeButton;
        public GList list;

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

        private void InitList ()
        {
            // A provider is set because rows of different types use different cell resources.
            // Clicking a row does not scroll it into view.
            list.itemProvider = ListItemProvider;
            list.itemRenderer = ListItemRenderer;
            list.scrollItemToViewOnClick = false;
        }

        private void ReloadList ()
        {
            // A row keeps the item it was made with, so a reload whose rows change type (a new
            // season) makes them again.
            list.numItems = 0;
            list.numItems = _listDatas.Count;
        }

        private void MoveMySelf ()
        {
            // Finds the first Member row whose LeagueRankUserData has the signed-in user's userId.
            // A "data" value that is null or of another type is skipped. A Member row must still
            // have a "data" key, because the indexer throws on a missing key.
            int index = _listDatas.FindIndex(x =>
            {
                string type = DictionaryConvert.stringValue(x, "type", null);
                if (type == "Member")
                {
                    LeagueRankUserData rankData = x["data"] as LeagueRankUserData;
                    if (rankData == null)
                    {
                        return false;
                    }
                    return rankData.PlayerData.userId == DataHandler<UserDataHandler>.Instance.GameUserData.userId;
                }
                return false;
            });
            // -1 means the player is not listed, and the scroll is left where the reload put it.
            if (index != -1)
            {
                list.ScrollToView(index);
            }
        }

        /// <summary>
        /// Title, Member and Gap have their own cells; a missing or unknown type falls through to
        /// the tips cell.
        /// </summary>
        private string ListItemProvider (int index)
        {
            Dictionary<string, object> info = _listDatas[index];
            string type = DictionaryConvert.stringValue(info, "type", null);
            if (type == "Title")
            {
                return LeagueRankInfoNode.URL;
            }
            else if (type == "Member")
            {
                return LeagueRankCellNode.URL;
            }
            else if (type == "Gap")
            {
                return LeagueRankGapNode.URL;
            }
            return LeagueRankTipsNode.URL;
        }

        /// <summary>
        /// Gap and tips rows get no data; only Title and Member cells are filled here.
        /// </summary>
        private void ListItemRenderer (int index, GObject obj)
        {
            Dictionary<string, object> info = _listDatas[index];
            string type = DictionaryConvert.stringValue(info, "type", null);
            if (type == "Title")
            {
                LeagueRankInfoNode node = obj as LeagueRankInfoNode;
                node.ReloadView(info);
            }
            else if (type == "Member")
            {
                LeagueRankCellNode node = obj as LeagueRankCellNode;
                LeagueRankUserData rankData = info["data"] as LeagueRankUserData;
                node.RankUserData = rankData;
            }
        }

        private void Awake ()
        {
            InitList();
            // GetLeagueRank below only asks for data. The rows are rebuilt only when this
            // notification arrives.
            NotificationCenter.Default.Register(LeagueRankNotification.DataReload, this, (NotificationMessage msg) =>
            {
                this.DataRleoad();
            });
            // Requests the ranking again; the new rows arrive through DataReload.
            NotificationCenter.Default.Register(LeagueRankNotification.UpdateLeagueRank, this, (msg) =>
            {
                this.UpdateLeagueRankResult();
            });
            DataHandler<LeagueRankDataHandler>.Instance.GetLeagueRank();
        }

        private void UpdateLeagueRankResult ()
        {
            DataHandler<LeagueRankDataHandler>.Instance.GetLeagueRank();
        }

        private void DataRleoad ()
        {
            _listDatas = DataHandler<LeagueRankDataHandler>.Instance.GetLeagueRankShowList();
            ReloadList();
            MoveMySelf();
        }

        /// <summary>
        /// Removes every notification registered for this component, including both handlers from
        /// Awake.
        /// </summary>
        private void OnDestroy ()
        {
            NotificationCenter.Default.RemoveRegister(this);
        }

        public static LeagueRankMainNode CreateInstance ()
        {
            return (LeagueRankMainNode)UIPackage.CreateObject("LeagueRankUI", "LeagueRankMainNode");
        }

        public const string URL = "ui://m27vcfav1112n3";

        public override void ConstructFromXML (FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            bg = (GImage)this.GetChildAt(0);
            popupTitle = (GLabel)this.GetChildAt(1);
            closeButton = (GButton)this.GetChildAt(2);
            list = (GList)this.GetChildAt(3);
        }
    }
}
