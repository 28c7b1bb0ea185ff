/*
 * A durability badge whose title shows a number and which becomes visible whenever that number is
 * set.
 */
using FairyGUI;

namespace CommonUI
{
    /// <summary>
    /// class : DurabilityNode
    /// </summary>
    public class DurabilityNode : GLabel
    {
        public GImage bg;
        public GGraph saGraph;
        public const string URL = "ui://qplaitbve7qs1e";

        public DurabilityNode()
        {
        }

        /// <summary>
        /// Uses a plain ToString with no group separators, so 1500 shows as "1500". Visibility is
        /// forced on here, and nothing in this class hides the badge again.
        /// </summary>
        public void updateDurability(int durability)
        {
            this.title = durability.ToString();
            this.visible = true;
        }

        public static DurabilityNode CreateInstance()
        {
            return (DurabilityNode)UIPackage.CreateObject("CommonUI", "DurabilityNode");
        }
        
        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            
            this.bg = (FairyGUI.GImage)this.GetChildAt(0);
            this.saGraph = (FairyGUI.GGraph)this.GetChildAt(1);
        }
    }
}
