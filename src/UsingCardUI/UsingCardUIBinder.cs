namespace UsingCardUI
{
    using FairyGUI;

    public class UsingCardUIBinder
    {
        /// <summary>
        /// Call before creating UsingCardUI objects, or the UsingCardNode casts fail.
        /// </summary>
        public static void BindAll()
        {
            UIObjectFactory.SetPackageItemExtension("ui://g1zfeqo1m3bp0", typeof(UsingCardNode));
        }
    }
}
