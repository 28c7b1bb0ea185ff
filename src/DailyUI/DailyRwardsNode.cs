/*
 * Binds the DailyRwardsNode component of the DailyUI package to typed fields. CreateInstance
 * builds it from the package, and ConstructFromXML maps children 2 through 7 by position to the
 * title, buttons, background image and list. Children 0 and 1 stay unbound.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace DailyUI
{
    public class DailyRwardsNode : GComponent
    {
        public GTextField titleLabel;
        public GButton infoButton;
        public GImage bgImage;
        public GButton grabButton;
        public GButton closeButton;
        public GList list;

        public const string URL = "ui://ziuctg17jmw21";

        public DailyRwardsNode()
        {
        }

        public static DailyRwardsNode CreateInstance()
        {
            return (DailyRwardsNode)UIPackage.CreateObject("DailyUI", "DailyRwardsNode");
        }
        
        override public void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            
            // Each explicit cast throws InvalidCastException if the package layout puts a
            // different object type at that index, so these indices must follow the layout.
            titleLabel = (GTextField)GetChildAt(2);
            infoButton = (GButton)GetChildAt(3);
            bgImage = (GImage)GetChildAt(4);
            grabButton = (GButton)GetChildAt(5);
            closeButton = (GButton)GetChildAt(6);
            list = (GList)GetChildAt(7);
        }
    }
}
