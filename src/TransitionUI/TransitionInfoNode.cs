/*
 * Fills a transition info panel for one player from a dictionary payload. ConstructFromXML binds
 * controllers and children by position, and ConstructFromResource then hooks the foreman list
 * renderer. reloadData reads the "user" and "foreman" entries and updates the avatar, level, cup
 * count, name and list. It switches to a stage label when the player is a PVE opponent.
 * cowboyInfoItemRenderer fills each list row from _foremanList, so reloadData must run before rows
 * render.
 */
using System;
using System.Collections.Generic;
using FairyGUI;
using FairyGUI.Utils;
using CommonUI;

namespace TransitionUI
{
    public class TransitionInfoNode : GComponent
    {
        public const string URL = "ui://bioigd0spp659";

        public Controller status;
        public Controller battleType;

        public GImage bg;
        public GLoader titleBg;
        public GComponent avatarNode;
        public GComponent cupNode;
        public GList list;
        public GTextField lvLabel;
        public GLabel nameNode;
        public GTextField stageLabel;

        /// <summary>
        /// Foreman entries from the last reloadData; rows read them by index.
        /// </summary>
        private List<Dictionary<string, object>> _foremanList;

        public TransitionInfoNode()
        {
        }

        override public void ConstructFromResource()
        {
            base.ConstructFromResource();

            // list is assigned in ConstructFromXML, which runs during base.ConstructFromResource,
            // so it is set by this line.
            list.itemRenderer = cowboyInfoItemRenderer;
        }

        /// <summary>
        /// data must contain "foreman"; the Dictionary indexer throws KeyNotFoundException if it is
        /// missing.
        /// </summary>
        public void reloadData(BattleModeType type, Dictionary<string, object> data)
        {
            if (!CommonConfig.IsProduction())
            {
                // The full payload is logged only outside production.
                Common.Log("TransitionInfoNode " + JsonParse.SerializeObject(data));
            }

            PlayerData playerData = new PlayerData();
            // These `as` casts yield null when the children are not of these types, so the later
            // calls on them need the package to build them as such.
            CupNode cupNode = this.cupNode as CupNode;
            AvatarNode avatarNode = this.avatarNode as AvatarNode;
            CommonNameNode nameNode = this.nameNode as CommonNameNode;

            _foremanList = ObjectConvert.toList<Dictionary<string, object>>(data["foreman"]);
        
            playerData.ReloadData(DictionaryConvert.dictionaryValue(data, "user"));
            avatarNode.Reload(playerData);

            // _foremanList is assigned before numItems, so the rows rendered here read the new
            // entries.
            list.numItems = _foremanList.Count;
            // The status page is "hero" for the local player and "enemy" otherwise.
            status.selectedPage = playerData.isMySelf ? "hero" : "enemy";
            lvLabel.text = String.Format(Common.LocalizedStringForKey("LV.{0}"), playerData.userLevel);

            cupNode.countLabel.text = ObjectConvert.toString(playerData.cup);
            // The cup count is always written, but the cup node is visible only in CupRank mode.
            cupNode.visible = (type == BattleModeType.CupRank);

            string friendStatus = playerData.isFriend ? "friend" : "none";

            nameNode.reloadView(playerData.userName, friendStatus);

            // Only a PVE opponent switches to the stage view: the stage name comes from the
            // current PVE user data, and the avatar is hidden.
            if (type == BattleModeType.PVE && !playerData.isMySelf)
            {
                battleType.selectedPage = "pve";

                PveDataHandler pveDataHandler = DataHandler<PveDataHandler>.Instance;
                PveData pveData = pveDataHandler.PveUserData;
                string stageName = Common.LocalizedStringForKey(pveDataHandler.getStageData(pveData.StageId).Name);
                stageLabel.text =Common.LocalizedStringForKey("STAGE ") + stageName;

                this.avatarNode.visible = false;
            }
        }
        private void cowboyInfoItemRenderer(int index, GObject obj)
        {
            var node = obj as CowboyInfoNode;

            // The row's dictionary at the same index is passed to CowboyInfoNode.reload.
            node.reload(_foremanList[index]);
        }

        public static TransitionInfoNode CreateInstance()
        {
            return (TransitionInfoNode)UIPackage.CreateObject("TransitionUI", "TransitionInfoNode");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Two controllers and children 1 to 7 and 9 are bound by position; children 0 and 8
            // stay unbound.
            status = GetControllerAt(0);
            battleType = GetControllerAt(1);
            bg = (GImage)GetChildAt(1);
            titleBg = (GLoader)GetChildAt(2);
            avatarNode = (GComponent)GetChildAt(3);
            cupNode = (GComponent)GetChildAt(4);
            list = (GList)GetChildAt(5);
            lvLabel = (GTextField)GetChildAt(6);
            nameNode = (GLabel)GetChildAt(7);
            stageLabel = (GTextField)GetChildAt(9);
        }
    }
}
