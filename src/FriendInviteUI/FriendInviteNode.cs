/*
 * Binds the FriendInviteNode component of the FriendInviteUI package to typed fields.
 * ConstructFromXML maps controller 0 and children 0 through 15 by position, in layout order. These
 * include the nested show-code and input-code components, the friend count labels with their
 * group, and the invite and enter buttons.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace FriendInviteUI
{
    public class FriendInviteNode : GComponent
    {
        public Controller status;
        public GLabel background;
        public GButton closeButton;
        public GImage background2;
        public GImage icon;
        public GTextField countLabel;
        public GTextField tipsLabel;
        /// <summary>
        /// Typed as the package's own show-code component. The cast at child 6 only holds once
        /// FriendInviteUIBinder has registered that URL to FriendShowCodeNode.
        /// </summary>
        public FriendShowCodeNode showCodeNode;
        /// <summary>
        /// Likewise, child 7 becomes FriendInputCodeNode only after its URL is registered by
        /// FriendInviteUIBinder.
        /// </summary>
        public FriendInputCodeNode inputCodeNode;
        public GTextField friendLabel1;
        public GTextField friendCountLabel;
        public GTextField friendLabel2;
        /// <summary>
        /// A group object holding the friend label fields listed just above.
        /// </summary>
        public GGroup friendLabelGroup;
        public GImage tagIcon;
        public GTextField freeLabel;
        public GButton invitBtn;
        public GButton enterBtn;

        public const string URL = "ui://qmqbc0dfdhx48";

        public FriendInviteNode()
        {
        }

        public static FriendInviteNode CreateInstance()
        {
            return (FriendInviteNode)UIPackage.CreateObject("FriendInviteUI", "FriendInviteNode");
        }
        
        override public void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            
            // Every child from 0 to 15 is bound in order, so adding, removing or reordering a
            // child in the layout shifts all later indices.
            status = GetControllerAt(0);
            background = (GLabel)GetChildAt(0);
            closeButton = (GButton)GetChildAt(1);
            background2 = (GImage)GetChildAt(2);
            icon = (GImage)GetChildAt(3);
            countLabel = (GTextField)GetChildAt(4);
            tipsLabel = (GTextField)GetChildAt(5);
            showCodeNode = (FriendShowCodeNode)GetChildAt(6);
            inputCodeNode = (FriendInputCodeNode)GetChildAt(7);
            friendLabel1 = (GTextField)GetChildAt(8);
            friendCountLabel = (GTextField)GetChildAt(9);
            friendLabel2 = (GTextField)GetChildAt(10);
            friendLabelGroup = (GGroup)GetChildAt(11);
            tagIcon = (GImage)GetChildAt(12);
            freeLabel = (GTextField)GetChildAt(13);
            invitBtn = (GButton)GetChildAt(14);
            enterBtn = (GButton)GetChildAt(15);
        }
    }
}
