/*
 * Shows the VIP boost offer (days left, daily dollar reward and price) and buys the VIP product
 * when the buy button is pressed. Both the display and the purchase read VIP entry 1 from
 * VipDataHandler and look up its product in ShopDataHandler.
 */
using BoostUI;

public class BoostNodeWindow : PopupWindow<BoostNode>
{
    private BaseUISource _uiSource;

    public BoostNodeWindow()
    {
        _uiSource = new BaseUISource(true, new string[]
        {
            "BoostUI"
        });
        AddUISource(_uiSource);
        PackageName = "BoostUI";
        ResourceName = "BoostNode";
    }

    public override void Dispose()
    {
        base.Dispose();
        _uiSource.RemovePackage();
    }

    protected override void OnInit()
    {
        base.OnInit();
        _mainNode.buyBtn.onClick.Add(GetVipBtnEvent);
        VipData vipData = DataHandler<VipDataHandler>.Instance.GetCacheData(1);
        int remainDays = vipData.expireTime - NTPManger.Instance.time;
        ObjectKeyCount objectKeyCount = ConfigHandler<RewardDataHandler>.Instance.GetFirstReward(vipData.dailyRewardId);
        // The difference is divided by 86400 and one is added. So 90000 shows 2, 86400 shows 2 and
        // 1 shows 1, while zero or less shows 0.
        _mainNode.remainDaysCount.text = string.Format(Common.LocalizedStringForKey("OWN: {0} DAYS"), (remainDays > 0) ? (remainDays / 86400 + 1) : 0);
        _mainNode.dollarInfoCount.text = string.Format(Common.LocalizedStringForKey("[color=#F93400]{0}[/color] DOLLARS PER DAY!"), objectKeyCount.count);
        _mainNode.dollarCount.text = $"X{objectKeyCount.count}";
        _mainNode.buyBtn.title = string.Format("$ {0}", DataHandler<ShopDataHandler>.Instance.GetCacheData(vipData.productId).price);
    }

    private void GetVipBtnEvent()
    {
        VipData vipData = DataHandler<VipDataHandler>.Instance.GetCacheData(1);
        SingletonData<IAPManager>.Instance.PurchaseProduct(DataHandler<ShopDataHandler>.Instance.GetCacheData(vipData.productId).productIdentifier);
    }
}
