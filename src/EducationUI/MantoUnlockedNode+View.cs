/**This is an automatically generated class by FairyGUI. Please do not modify it.**/

using FairyGUI;
using FairyGUI.Utils;

namespace EducationUI
{
    public partial class MantoUnlockedNode : GButton
    {
        /// <summary>
        /// Resource address of this button in its UI package.
        /// </summary>
        public const string URL = "ui://i5c3g3lsc3lw29";

        public GTextField tipsLabel;

        public GImage tntBtn;

        public Transition tntBtnAni;

        public static MantoUnlockedNode CreateInstance()
        {
            return (MantoUnlockedNode)UIPackage.CreateObject("EducationUI", "MantoUnlockedNode");
        }

        /// <summary>
        /// Binds the label, the button image and transition 0 by index, so reordering the editor
        /// layout breaks these casts.
        /// </summary>
        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            tipsLabel = (GTextField)GetChildAt(0);

            tntBtn = (GImage)GetChildAt(1);
            tntBtnAni = GetTransitionAt(0);
        }
    }
}
