/*
 * Registers GetForemanNode with FairyGUI's UIObjectFactory under its URL, so the GetCowboyUI
 * package creates that item as this class.
 */
using FairyGUI;

namespace GetCowboyUI
{
    public class GetCowboyUIBinder
    {
        public GetCowboyUIBinder()
        {
        }
        
        public static void BindAll()
        {
            UIObjectFactory.SetPackageItemExtension(GetForemanNode.URL, typeof(GetForemanNode));
        }
    }
}
