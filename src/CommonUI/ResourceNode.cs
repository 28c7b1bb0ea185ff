/*
 * Shows a resource amount and a shop button whose red point can be lit for gold. Setting
 * ResourceData refreshes the count text and the red point together. The notifications registered
 * in Awake refresh them again, and Dispose removes those registrations. Clicking the shop button
 * opens the shop window, clears a stored flag and posts a notification, so every live node hides
 * its red point. The red point is only ever changed for gold, and only after guide check 102
 * passes.
 */
using FairyGUI;
using FairyGUI.Utils;
using GameLib.NotificationCenter;

namespace CommonUI
{
    public class ResourceNode:GComponent
    {
        /// <summary>
        /// Posted by ShowShopWindowEvent and handled by every registered node, so one click
        /// refreshes the red point on all of them.
        /// </summary>
        private const string RefreshResourceNodeRedPointNotification = "RefreshResourceNodeRedPointNotification";
        private ResourceData _resourceData;
        /// <summary>
        /// A null value is still stored, but Reload and ReloadRedPoint then return early, so the
        /// old text and red point stay on screen.
        /// </summary>
        public ResourceData ResourceData
        {
            get
            {
                return _resourceData;
            }
            set
            {
                _resourceData = value;
                Reload();
                ReloadRedPoint();
            }
        }
        /// <summary>
        /// Typed view of shopBtn, needed to reach its redPoint.
        /// </summary>
        private ButtonUI.GreenPlusButton _shopBtn;

        public Controller status;
        public Controller plusBtnStatus;
        public GImage background;
        public GLoader resourceIcon;
        public GTextField count;
        public GButton shopBtn;
        public const string URL = "ui://qplaitbvqklxtaeg";

        public override void ConstructFromResource()
        {
            base.ConstructFromResource();
            // Runs after the base call, which fills shopBtn through ConstructFromXML; Awake
            // dereferences it.
            Awake();
        }

        public override void Dispose()
        {
            OnDestroy();
            base.Dispose();
        }

        private void Awake()
        {
            // If the child is not a GreenPlusButton, the cast gives null and the next line throws.
            _shopBtn = this.shopBtn as ButtonUI.GreenPlusButton;
            _shopBtn.onClick.Add(ShowShopWindowEvent);
            NotificationCenter.Default.Register(ResourceDataHandler.DataReload, this, (msg) =>
            {
                Reload();
            });
            NotificationCenter.Default.Register("RefreshPackResult", this, (msg) =>
            {
                // Only the "gold" payload touches the red point; any other pack type is ignored.
                var type = ObjectConvert.toString(msg.UserInfo);
                if (type == "gold") ReloadRedPoint();
            });
			NotificationCenter.Default.Register(RefreshResourceNodeRedPointNotification, this, (msg) =>
            {
                ReloadRedPoint();
            });
        }

        public void Reload()
        {
            if (ObjectConvert.isNull(_resourceData))
                return;
            count.text = ObjectConvert.toMPString(_resourceData.ShowCount);
        }

        private void ReloadRedPoint()
        {
            // Guards against a notification arriving after the display object is gone.
            if (this.displayObject == null || this.displayObject.isDisposed)
                return;
            if (ObjectConvert.isNull(_resourceData) || _resourceData.Id != ResourceType.Gold)
                return;
            // Until this check passes, the red point keeps whatever visibility it already had.
            if (!DataHandler<GuideDataHandler>.Instance.GetGuideComplete(102))
                return;
            _shopBtn.redPoint.visible = Common.BoolFromUserDefaults("IsRefreshPackRefreshTimegold");
        }

        private void OnDestroy()
        {
            NotificationCenter.Default.RemoveRegister(ResourceDataHandler.DataReload, this);
            NotificationCenter.Default.RemoveRegister("RefreshPackResult",this);
            NotificationCenter.Default.RemoveRegister(RefreshResourceNodeRedPointNotification, this);
        }

        /// <summary>
        /// 展示商店
        /// </summary>
        private void ShowShopWindowEvent()
        {
		          SingletonData<PopupManager>.Instance.ShowWindow<ShopWindow>();
                // Clearing the flag first means each node's ReloadRedPoint reads false when the
                // post below reaches it.
                Common.SetBoolToUserDefaults(false, "IsRefreshPackRefreshTimegold");
                NotificationCenter.Default.Post(RefreshResourceNodeRedPointNotification);
        }

        public static ResourceNode CreateInstance()
        {
            // The package and component names must match the exported UI, or the cast fails.
            return (ResourceNode)UIPackage.CreateObject("CommonUI", "ResourceNode");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // These indices follow the child order in the package layout, so reordering children
            // there breaks the casts.
            status = GetControllerAt(0);
            plusBtnStatus = GetControllerAt(1);
            background = (GImage)GetChildAt(0);
            resourceIcon = (GLoader)GetChildAt(1);
            count = (GTextField)GetChildAt(2);
            shopBtn = (GButton)GetChildAt(3);
        }
    }
}
