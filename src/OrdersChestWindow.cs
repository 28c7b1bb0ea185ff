/*
 * Popup that shows the orders-chest goal and its current and next rewards. The constructor sets up
 * the OrderChestUI package. OnInit fills the description and reloads both reward cells, and
 * Dispose releases the package.
 */
using OrderChestUI;

public class OrdersChestWindow : PopupWindow<OrdersChestNode>
{
    private BaseUISource _uiSource;

    public OrdersChestWindow()
    {
        _uiSource = new BaseUISource(true, "OrderChestUI");
        this.AddUISource(_uiSource);

        this.PackageName = "OrderChestUI";
        this.ResourceName = "OrdersChestNode";
    }

    override public void Dispose()
    {
        _uiSource.RemovePackage();
        base.Dispose();
    }

    protected override void OnInit()
    {
        base.OnInit();
        // The localized string's {0} receives MaxGroupFinishCount. With a count of 5, the
        // placeholder becomes 5 inside the color markup.
        _mainNode.descLabel.text = string.Format(Common.LocalizedStringForKey("complete [color=#fcff00]{0}[/color] orders to get"), 
                                                 DataHandler<OrderSectionDataHandler>.Instance.MaxGroupFinishCount);
        // The same cell type serves both slots; the flag picks the current reward (true) or the
        // next one (false).
        _mainNode.currentRewardNode.Reload(true);
        _mainNode.nextRewardNode.Reload(false);
    }
}
