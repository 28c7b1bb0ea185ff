/*
 * Maps TradeDeleteNode's URL to its class; call before creating that item.
 */
namespace TradeUI
{
    using FairyGUI;

    public class TradeUIBinder
    {
        public static void BindAll()
        {
            UIObjectFactory.SetPackageItemExtension(TradeDeleteNode.URL, typeof(TradeDeleteNode));
        }
    }
}
