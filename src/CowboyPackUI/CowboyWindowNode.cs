/*
 * Builds a window component that binds twelve children by position, keeps two resource displays in
 * step with cached gold and dollar data, and reacts to purchase results. Building from the package
 * XML fills the child fields. Building from the resource then calls Awake, which refreshes the
 * displays and registers two notification handlers keyed to this instance. Dispose removes every
 * registration made for this instance before the base disposal runs.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace CowboyPackUI
{
    public class CowboyWindowNode : GComponent
    {
        public GImage bg;
        public CowboyListNode cowboyListNode;
        public GImage titleBg;
        public GImage littleTitleBg;
        public GImage littleTitleBg_2;
        public GButton closeButton;
        public GTextField titleLabel;
        public GButton goldNode;
        public GButton dollarNode;
        public CowboyPackageListNode cowboyPackageListNode;
        public GTextField cardLabel;
        public GTextField cowboyLabel;
        public const string URL = "ui://gb6c1bmsdw85n";

        public static CowboyWindowNode CreateInstance()
        {
            // Creates the component through the UI package loader. The cast assumes the package
            // maps this component name to this class.
            return (CowboyWindowNode)UIPackage.CreateObject("CowboyPackUI", "CowboyWindowNode");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Children are read by index, so reordering children in the package layout changes
            // which object each field gets and can make a cast fail.
            bg = (GImage)this.GetChildAt(0);
            cowboyListNode = (CowboyListNode)this.GetChildAt(1);
            titleBg = (GImage)this.GetChildAt(2);
            littleTitleBg = (GImage)this.GetChildAt(3);
            littleTitleBg_2 = (GImage)this.GetChildAt(4);
            closeButton = (GButton)this.GetChildAt(5);
            titleLabel = (GTextField)this.GetChildAt(6);
            goldNode = (GButton)this.GetChildAt(7);
            dollarNode = (GButton)this.GetChildAt(8);
            cowboyPackageListNode = (CowboyPackageListNode)this.GetChildAt(9);
            cardLabel = (GTextField)this.GetChildAt(10);
            cowboyLabel = (GTextField)this.GetChildAt(11);
        }

        public override void ConstructFromResource()
        {
            base.ConstructFromResource();
            // Awake runs only after base construction, which has already called ConstructFromXML,
            // so Reload can use goldNode and dollarNode.
            Awake();
        }

        public override void Dispose()
        {
            // Registrations are removed before the base disposal, so no handler runs against a
            // disposed component.
            OnDestroy();
            base.Dispose();
        }

        void Awake()
        {
            Reload();
            GameLib.NotificationCenter.NotificationCenter.Default.Register(ResourceDataHandler.DataReload, this,
                (GameLib.NotificationCenter.NotificationMessage msg) =>
                {
                    this.Reload();
                });

            GameLib.NotificationCenter.NotificationCenter.Default.Register(CowboyPackageDataHandler.BuyResult, this,
                (GameLib.NotificationCenter.NotificationMessage msg) =>
                {
                    // The request's userData is read as a flag. Only when it converts to true is
                    // the package id taken from the request parameters and passed to WebUse.
                    GameHTTP.HTTPRequest request = msg.Source as GameHTTP.HTTPRequest;
                    bool loadingData = request.userData.toBool(false);
                    if (loadingData)
                    {
                        int cowboyPackageId = request.Params.objectValue("cowboyPackageId", null).toInt();
                        DataHandler<CowboyPackageDataHandler>.Instance.WebUse(cowboyPackageId);
                    }
                });
        }

        void OnDestroy()
        {
            GameLib.NotificationCenter.NotificationCenter.Default.RemoveRegister(this);
        }

        /// <summary>
        /// Both buttons are cast to ResourceNode and given the current cached data. A button of any
        /// other type yields null from the cast.
        /// </summary>
        void Reload()
        {
            (this.goldNode as EducationUI.ResourceNode).ResourceData = DataHandler<ResourceDataHandler>.Instance.GetCacheData(ResourceType.Gold);

            (this.dollarNode as EducationUI.ResourceNode).ResourceData = DataHandler<ResourceDataHandler>.Instance.GetCacheData(ResourceType.Dollar);
        }
    }
}
