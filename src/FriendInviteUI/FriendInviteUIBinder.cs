/*
 * Registers four FriendInviteUI component classes with FairyGUI's UIObjectFactory, so package
 * items with these URLs are created as the matching C# types. BindAll must run before any of these
 * items is created; otherwise the casts in CreateInstance and in parent nodes' ConstructFromXML
 * would not find the expected types.
 */
using FairyGUI;

namespace FriendInviteUI
{
    public class FriendInviteUIBinder
    {
        public FriendInviteUIBinder()
        {
        }
        
        public static void BindAll()
        {
            UIObjectFactory.SetPackageItemExtension(FriendInviteNode.URL, typeof(FriendInviteNode));
            UIObjectFactory.SetPackageItemExtension(FriendShowCodeNode.URL, typeof(FriendShowCodeNode));
            UIObjectFactory.SetPackageItemExtension(FriendInputCodeNode.URL, typeof(FriendInputCodeNode));
            UIObjectFactory.SetPackageItemExtension(FriendInviteMainNode.URL, typeof(FriendInviteMainNode));
        }
    }
}
