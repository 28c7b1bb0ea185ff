/*
 * One prop slot in the battle-prepare panel, with a status controller, a star row, an icon and an
 * add button. Clicking add opens a purchase prompt. Its confirm action switches the education
 * screen to the weapon page and prop tab, then opens the prop shop by firing button clicks in
 * code.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace EducationUI
{
    public class PlayPropCellNode : GLabel
    {
        public Controller status;
        public GImage bg;
        public GComponent starNode;
        public GImage itemBg;
        public GButton addBtn;
        public GTextField countLabel;

        public const string URL = "ui://i5c3g3lsi0ob8o";

        public override void ConstructFromResource()
        {
            base.ConstructFromResource();
            Awake();
        }

        public override void Dispose()
        {
            OnDestroy();
            base.Dispose();
        }

        void Awake()
        {
            // Added here and removed in OnDestroy using the same method reference, so the removal
            // matches this handler.
            addBtn.onClick.Add(this.ShowPopWindow);
        }

        void OnDestroy()
        {
            addBtn.onClick.Remove(this.ShowPopWindow);
        }

        void ShowPopWindow()
        {
            // 提示内容
            string tipsContent = Common.LocalizedStringForKey("propsshort");

            // 标题
            string tipsTitle = Common.LocalizedStringForKey("propsshorttitle");

            // The callback runs only if the prompt invokes it. It reaches the screen through the
            // static educationNode, which must exist at that moment.
            var tips = new BuyPropsWindow(tipsTitle, tipsContent, () =>
            {
                EducationNode.educationNode.page.selectedPage = "weapon";
                EducationNode.educationNode.subTopBar.weaponBar.status.selectedPage = "prop";
                EducationNode.educationNode.weaponNode.Tab = WeaponNodeTab.Prop;
                GotoPropShop();
            });
            SingletonData<PopupManager>.Instance.ShowWindow(tips);
        }

        void GotoPropShop()
        {
            var en = EducationNode.educationNode;
            en.page.selectedPage = "weapon";
            en.subTopBar.weaponBar.status.selectedPage = "weapon";
            en.weaponNode.Tab = WeaponNodeTab.Prop;
            // FireClick and onClick.Call run the tab and shop-button handlers as if tapped, so the
            // shop opens through the same path as a user click.
            en.subTopBar.weaponBar.weaponTab.weaponTap.FireClick(true);
            en.groundNode.weaponGroundNode.propsShopButton.onClick.Call();
        }

        public static PlayPropCellNode CreateInstance()
        {
            return (PlayPropCellNode)UIPackage.CreateObject("EducationUI", "PlayPropCellNode");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            status = this.GetControllerAt(0);
            bg = (GImage)this.GetChildAt(0);
            // Children 1 and 2 are not bound to fields.
            starNode = (GComponent)this.GetChildAt(3);
            itemBg = (GImage)this.GetChildAt(4);
            addBtn = (GButton)this.GetChildAt(5);
            countLabel = (GTextField)this.GetChildAt(6);
        }
    }
}
