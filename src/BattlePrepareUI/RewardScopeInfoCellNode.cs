/*
 * Shows a reward range, either as text or as two star rows, depending on which page the cell's
 * status controller is already set to.
 */
using FairyGUI;

namespace BattlePrepareUI
{
    /// <summary>
    /// class : RewardScopeInfoCellNode
    /// </summary>
    public class RewardScopeInfoCellNode : GLabel
    {
        #region default
        public Controller status;
        public GImage background;
        public GList minStarList;
        public GList maxStarList;
        public GTextField resourceScropLabel;
        public const string URL = "ui://0zlwsukld4ue3g";

        public RewardScopeInfoCellNode()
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

        /// <summary>
        /// On the resource page, a min of 2 and a max of 5 become the two values joined by " ^ ".
        /// Any other page gives the two star lists 2 and 5 items and resizes each list to fit
        /// exactly that many, so the rows grow and shrink with the counts.
        /// </summary>
        public void Reload(int minRewardCount, int maxRewardCount){
            if (status.selectedPage == "resource") {
                resourceScropLabel.text = string.Format ("{0} ^ {1}", minRewardCount.toMPString (), maxRewardCount.toMPString ());
            } else {
                minStarList.numItems = minRewardCount;
                minStarList.ResizeToFit (minRewardCount);
                maxStarList.numItems = maxRewardCount;
                maxStarList.ResizeToFit (maxRewardCount);
            }
        }

        /// <summary>
        /// Sets a fixed single-quantity text; only the resource label changes, whichever page is
        /// selected.
        /// </summary>
        public void Reload(){
            resourceScropLabel.text = "X1";
        }

        public static RewardScopeInfoCellNode CreateInstance()
        {
            return (RewardScopeInfoCellNode)UIPackage.CreateObject("BattlePrepareUI", "RewardScopeInfoCellNode");
        }
        
        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            
            this.status = this.GetControllerAt(0);
            this.background = (FairyGUI.GImage)this.GetChildAt(0);
            this.minStarList = (FairyGUI.GList)this.GetChildAt(3);
            this.maxStarList = (FairyGUI.GList)this.GetChildAt(4);
            this.resourceScropLabel = (FairyGUI.GTextField)this.GetChildAt(5);
        }
    }
}
