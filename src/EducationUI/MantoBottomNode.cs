/*
 * Shows the art strip under the manto cells: three loaders display three consecutive background
 * images that pick up the sequence after the last configured manto. ConstructFromXML binds the
 * loaders, and Awake then sets their icons. Awake needs those fields to be bound first, so
 * ConstructFromResource calls it after the base construction.
 */
namespace EducationUI
{
    using FairyGUI;

    public class MantoBottomNode : GComponent
    {
        public GLoader bottomBg1;
        public GLoader bottomBg2;
        public GLoader bottomBg3;
        public const string URL = "ui://i5c3g3lsdgef1q";

        public override void ConstructFromResource()
        {
            base.ConstructFromResource();
            this.Awake();
        }

        public static MantoBottomNode CreateInstance()
        {
            return (MantoBottomNode) UIPackage.CreateObject("EducationUI", "MantoBottomNode");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            // The loaders are bound by child index 0 to 2. Reordering the package's children would
            // bind the wrong objects or fail the casts.
            this.bottomBg1 = (GLoader) base.GetChildAt(0);
            this.bottomBg2 = (GLoader) base.GetChildAt(1);
            this.bottomBg3 = (GLoader) base.GetChildAt(2);
        }

        private void Awake()
        {
            // Only the number of manto configs is read, so the strip always follows the full
            // config list, not the unlocked count.
            int count = DataHandler<MantoDataHandler>.Instance.MantoConfigs.Count;
            // Background art cycles through 26 images: with 30 configs, 30 % 26 = 4, so the
            // loaders get images 5, 6 and 7; past image 26 they wrap back to image 1.
            int bgIndex = (count % 26) + 1;
            this.bottomBg1.icon = string.Format("ui://MantoBgUI/MantoBg{0}", bgIndex);
            this.bottomBg2.icon = string.Format("ui://MantoBgUI/MantoBg{0}", (bgIndex % 26) + 1);
            this.bottomBg3.icon = string.Format("ui://MantoBgUI/MantoBg{0}", ((bgIndex + 1) % 26) + 1);
        }
    }
}
