/*
 * Binds the FriendShowCodeNode component of the FriendInviteUI package to a background image and
 * two text fields. ConstructFromXML maps children 0 through 2 by position, and
 * FriendInviteUIBinder registers the class under URL.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace FriendInviteUI
{
    public class FriendShowCodeNode : GComponent
    {
        public GImage background;
        public GTextField titleLabel;
        public GTextField contentLabel;

        public const string URL = "ui://qmqbc0dfdhx4b";

        public FriendShowCodeNode()
        {
        }

        public static FriendShowCodeNode CreateInstance()
        {
            return (FriendShowCodeNode)UIPackage.CreateObject("FriendInviteUI", "FriendShowCodeNode");
        }
        
        override public void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            
            // Children are taken strictly by position, so this order must match the package
            // layout.
            background = (GImage)GetChildAt(0);
            titleLabel = (GTextField)GetChildAt(1);
            contentLabel = (GTextField)GetChildAt(2);
        }
    }
}
