/*
 * Binds the FriendInputCodeNode component of the FriendInviteUI package, including its text input,
 * to typed fields. ConstructFromXML takes controller 0 and children 0 through 4 by position.
 * FriendInviteUIBinder registers this class under URL, so the package creates this item as this
 * type.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace FriendInviteUI
{
    public class FriendInputCodeNode : GComponent
    {
        public Controller status;
        public GImage background;
        public GTextField titleLabel;
        public GImage inputBg;
        public GTextInput inputLabel;
        public GTextField tipsLabel;

        public const string URL = "ui://qmqbc0dfdhx4c";

        public FriendInputCodeNode()
        {
        }

        public static FriendInputCodeNode CreateInstance()
        {
            return (FriendInputCodeNode)UIPackage.CreateObject("FriendInviteUI", "FriendInputCodeNode");
        }
        
        override public void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            
            // Controllers and children are read by position, so reordering them in the package
            // layout breaks these assignments and casts.
            status = GetControllerAt(0);
            background = (GImage)GetChildAt(0);
            titleLabel = (GTextField)GetChildAt(1);
            inputBg = (GImage)GetChildAt(2);
            inputLabel = (GTextInput)GetChildAt(3);
            tipsLabel = (GTextField)GetChildAt(4);
        }
    }
}
