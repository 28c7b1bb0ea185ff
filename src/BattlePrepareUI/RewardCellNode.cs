/*
 * Fills a reward cell from a reward entry. The object's config supplies the icon and localized
 * title, and for props, armor and weapons the per-type config data also sets the junior or senior
 * look, the star count and the durability badge. A second Reload shows a count range built from a
 * min and a max reward. The status controller and the children are bound by index in
 * ConstructFromXML, and those indexes must match the package layout.
 */
using FairyGUI;
using System.Collections.Generic;

namespace BattlePrepareUI
{
    /// <summary>
    /// class : RewardCellNode
    /// </summary>
    public class RewardCellNode : GComponent
    {
        #region default
        public Controller status;
        public GImage background;
        public GImage juniorImage;
        public GImage seniorImage;
        public GLoader rewardIcon;
        public GTextField rewardType;
        public GTextField rewardCount;
        public GLabel durability;
        public GComponent star;
        public const string URL = "ui://0zlwsuklfj0417";
        public RewardCellNode()
        {
        }

        public override void ConstructFromResource()
        {
            base.ConstructFromResource();
            this.Awake();
        }

        public override void Dispose()
        {
            OnDestroy();
            base.Dispose();
        }
        #endregion

        void Awake(){

        }

        void OnDestroy(){

        }

        public void Reload(Dictionary<string, object> reward){
            // A missing "key" gives null and a missing "count" gives 0.
            var key = DictionaryConvert.stringValue (reward, "key", null);
            var count = DictionaryConvert.intValue (reward, "count", 0);
            var objConfig = ConfigHandler<ObjectDataHandler>.Instance.GetObjectConfig (key);
            // A grade above 3 selects the senior page, otherwise junior (grade 4 is senior, grade
            // 3 is junior), and the star list shows one item per grade level. A type other than
            // prop, armor or weapon leaves the page, badge and stars as the previous Reload left
            // them.
            if(objConfig.Type == "prop"){
                // Props have no durability, so the badge is hidden. Armor and weapons show it
                // again with their title.
                durability.visible = false;
                var propData = DataHandler<PropDataHandler>.Instance.GetConfigData(objConfig.Fid);
                if(propData.grade > 3){
                    this.status.selectedPage = "senior";
                }else{
                    this.status.selectedPage = "junior";
                }
                CommonUI.StarGradeNode starGradeNode = this.star as CommonUI.StarGradeNode;
                starGradeNode.list.numItems = propData.grade;
            }else if(objConfig.Type == "armor"){
                var armorData = DataHandler<ArmorDataHandler>.Instance.GetConfigData(objConfig.Fid);
                if(armorData.grade > 3){
                    this.status.selectedPage = "senior";
                }else{
                    this.status.selectedPage = "junior";
                }
                // Shows the badge again in case the cell was last filled with a prop.
                durability.visible = true;
                durability.title = armorData.durability.toString ();
                CommonUI.StarGradeNode starGradeNode = this.star as CommonUI.StarGradeNode;
                starGradeNode.list.numItems = armorData.grade;
            }else if(objConfig.Type == "weapon"){
                var weaponData = DataHandler<WeaponDataHandler>.Instance.GetConfigData(objConfig.Fid);
                if(weaponData.grade > 3){
                    this.status.selectedPage = "senior";
                }else{
                    this.status.selectedPage = "junior";
                }
                durability.visible = true;
                durability.title = weaponData.durability.toString ();
                CommonUI.StarGradeNode starGradeNode = this.star as CommonUI.StarGradeNode;
                starGradeNode.list.numItems = weaponData.grade;
            }
            // Icon, title and count are set for every type; the count goes through toMPString and
            // then into the localized X{0} pattern.
            rewardIcon.url = objConfig.Url;
            this.rewardType.text = Common.LocalizedStringForKey (objConfig.Title);
            this.rewardCount.text = string.Format(Common.LocalizedStringForKey("X{0}"),count.toMPString());
        }

        /// <summary>
        /// Only maxReward's key is read, so the icon and title come from the max entry. Equal
        /// counts show a single value such as X5; different counts show a range such as X3~7.
        /// </summary>
        public void Reload(ObjectKeyCount minReward,ObjectKeyCount maxReward){
            var objConfig = ConfigHandler<ObjectDataHandler>.Instance.GetObjectConfig (maxReward.key);
            rewardIcon.url = objConfig.Url;
            this.rewardType.text = Common.LocalizedStringForKey (objConfig.Title);
            var minCount = minReward.count;
            if (minCount == maxReward.count) {
                this.rewardCount.text = string.Format (Common.LocalizedStringForKey ("X{0}"), minCount.toMPString ());
            } else {
                this.rewardCount.text = string.Format (Common.LocalizedStringForKey ("X{0}~{1}"), minCount.toMPString (), maxReward.count.toMPString ());
            }
        }

        /// <summary>
        /// The cast relies on the package item being bound to this class.
        /// </summary>
        public static RewardCellNode CreateInstance()
        {
            return (RewardCellNode)UIPackage.CreateObject("BattlePrepareUI", "RewardCellNode");
        }
        
        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            
            // Controller 0 holds the junior and senior pages that Reload switches between.
            this.status = this.GetControllerAt(0);
            this.background = (FairyGUI.GImage)this.GetChildAt(0);
            this.juniorImage = (FairyGUI.GImage)this.GetChildAt(1);
            this.seniorImage = (FairyGUI.GImage)this.GetChildAt(2);
            this.rewardIcon = (FairyGUI.GLoader)this.GetChildAt(3);
            this.rewardType = (FairyGUI.GTextField)this.GetChildAt(4);
            this.rewardCount = (FairyGUI.GTextField)this.GetChildAt(5);
            this.durability = (FairyGUI.GLabel)this.GetChildAt(6);
            this.star = (FairyGUI.GComponent)this.GetChildAt(7);
        }
    }
}
