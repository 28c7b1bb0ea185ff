/*
 * A button that opens EventPackWindow and shows a countdown to the end of a gift pack. Reload
 * works out the remaining time from a cached config's EndTime minus NTPManger time. If a pack
 * exists and time remains, it shows the label and starts a repeating one-second timer that calls
 * RefreshDeadline. When the count reaches zero, the label hides and Reload runs again. Purchase
 * results and giftPack unlock reloads also trigger Reload.
 */
using FairyGUI;
using GameLib.NotificationCenter;

namespace EducationUI
{
    /// <summary> 新手活动礼包</summary>
    public class EventPackBtn : GButton
    {
        private DateTimeFormatter _dateTimeFormatter;
        private int _remainTime;

        public GImage redPoint;
        public GTextField timeLabel;
        public const string URL = "ui://i5c3g3lshij7tadisr";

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
        
        private void OnDestroy()
        {
            // Removes the repeating timer before disposing the formatter that RefreshDeadline
            // uses.
            Timers.inst.Remove(RefreshDeadline);
            this._dateTimeFormatter.Dispose();
            this._dateTimeFormatter = null;
            NotificationCenter.Default.RemoveRegister("BuyProductResult", this);
            NotificationCenter.Default.RemoveRegister("UnlockSystemReloadData", this);
        }

        private void Awake()
        {
	        this._dateTimeFormatter = DateTimeFormatter.CreateFormatter(DateTimeFormatMaxUnit.Auto, DateTimeFormatType.Normal, 2);
            Reload();
            onClick.Add(ClickEventPackBtnEvent);
                
            NotificationCenter.Default.Register("BuyProductResult", this, msg =>
            {
                ShopProductConfig data = msg.UserInfo as ShopProductConfig;
                if (data != null)
                {
                    Reload();
                }
            });
                
            NotificationCenter.Default.Register("UnlockSystemReloadData", this,msg =>
            {
                var systemName = msg.Source.toString();
                if (systemName == "giftPack")
                {
                    Reload();
                }
            });
        }
        
        private void Reload()
        {
            this._remainTime = DataHandler<GiftPackDataHandler>.Instance.GetCacheConfig(13102).EndTime - NTPManger.Instance.time;
            
            // Removing the old timer first stops repeated Reload calls from stacking ticks.
            Timers.inst.Remove(RefreshDeadline);
            timeLabel.visible = false;
            var pack = DataHandler<GiftPackDataHandler>.Instance.GetThanksgivingCowboyPack();
            if (!ObjectConvert.isNull(pack) && this._remainTime > 0)
            {
                timeLabel.visible = true;
                this.RefreshDeadline();
                // An interval of 1 with a repeat of -1 ticks every second until the timer is
                // removed.
                Timers.inst.Add(1, -1, this.RefreshDeadline);
            }
        }
        
        /// <summary>
        /// Shows the value, then decrements it. For example, a remaining time of 3 displays 3, 2
        /// and 1, and the fourth tick hides the label and reloads. Ticks that arrive after the
        /// display object is disposed are skipped.
        /// </summary>
        private void RefreshDeadline(object param = null)
        {
            if (this.displayObject == null || this.displayObject.isDisposed)
            {
                return;
            }
            if (this._remainTime > 0)
            {
                timeLabel.text = _dateTimeFormatter.GetFormatString(this._remainTime);
                this._remainTime--;
            }
            else
            {
                timeLabel.visible =  false;
                this.Reload();
            }
        }
        
        private void ClickEventPackBtnEvent()
        {
	        var window = new EventPackWindow(0);
	        SingletonData<PopupManager>.Instance.ShowWindow(window);
        }

        public static EventPackBtn CreateInstance()
        {
            return (EventPackBtn)UIPackage.CreateObject("EducationUI", "EventPackBtn");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            redPoint = (GImage)GetChildAt(2);
            timeLabel = (GTextField)GetChildAt(3);
        }

    }
}
