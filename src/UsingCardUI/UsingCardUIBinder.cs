/*
 * Registers UsingCardNode for its URL so FairyGUI builds that item as this class.
 */
namespace UsingCardUI
{
    using FairyGUI;

    public class UsingCardUIBinder
    {
        public static void BindAll()
        {
            UIObjectFactory.SetPackageItemExtension(UsingCardNode.URL, typeof(UsingCardNode));
        }
    }
}
