/*
 * Shows a player's level and name in one row, and shortens the name when it renders wider than the
 * placeholder graph nameTempNode.
 */
using FairyGUI;

namespace LeagueRankUI
{
    public partial class LeagueRankNameNode : GComponent
    {
        public GTextField levelLabel;
        public GTextField nameLabel;
        public GGraph nameTempNode;
        public GGroup nameGrounp;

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
        }

        private void OnDestroy ()
        {
        }

        /// <summary>
        /// The level uses the localized "LV.{0}" format. The name is set first so its rendered
        /// width can be measured.
        /// </summary>
        public void ReloadView (int level, string name)
        {
            levelLabel.text = string.Format(Common.LocalizedStringForKey("LV.{0}", true), level);
            nameLabel.text = name;

            // resize label,if cur name is too big for the view,cut the string
            float maxWidth = nameTempNode.actualWidth * 0.9f;
            // The ratio aims at 90% of the slot, but the cut only happens past the full slot
            // width. With a 200 px slot and a 250 px name, maxWidth is 180 and the factor 0.72,
            // which is passed to Common.CutUserName.
            float shrinkFactor = maxWidth / nameLabel.actualWidth;
            if (nameLabel.actualWidth > nameTempNode.actualWidth)
            {
                name = Common.CutUserName(name, shrinkFactor);
                nameLabel.text = name;
            }
        }

        public static LeagueRankNameNode CreateInstance ()
        {
            return (LeagueRankNameNode)UIPackage.CreateObject("LeagueRankUI", "LeagueRankNameNode");
        }

        public const string URL = "ui://m27vcfavqoabny";

        public override void ConstructFromXML (FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            levelLabel = (GTextField)this.GetChildAt(0);
            nameLabel = (GTextField)this.GetChildAt(1);
            nameTempNode = (GGraph)this.GetChildAt(2);
            nameGrounp = (GGroup)this.GetChildAt(3);
        }
    }
}
