using System.Collections.Generic;
using FairyGUI;
using GameLib.NotificationCenter;

/// <summary>
/// The gift packs on offer, the EventPackUI package's EventPackNode: a row a pack with its name and
/// its store price, whose buy button buys it through the store (IAPManager); the row of that index
/// is the one selected. A purchase made closes it; its close button closes it.
/// </summary>
public class EventPackWindow : PopupWindow<GComponent>
{
	private readonly int _index;

	private List<GiftPackData> _packs;

	public EventPackWindow(int index)
	{
		AddUISource(new BaseUISource(true, "EventPackUI"));
		PackageName = "EventPackUI";
		ResourceName = "EventPackNode";
		_index = index;
	}

	protected override void OnInit()
	{
		base.OnInit();
		_mainNode.GetChild("closeButton").onClick.Add(CloseBtnEvent);
		_packs = DataHandler<GiftPackDataHandler>.Instance.GetOfferPacks();
		GList list = (GList)_mainNode.GetChild("list");
		list.itemRenderer = RenderPack;
		list.numItems = _packs.Count;
		list.selectedIndex = _index;
		NotificationCenter.Default.Register(IAPManager.BuyProductResult, this, msg => CloseBtnEvent());
	}

	private void RenderPack(int index, GObject obj)
	{
		GComponent row = (GComponent)obj;
		ShopProductConfig product = DataHandler<ShopDataHandler>.Instance.GetCacheData(_packs[index].Config.ProductId);
		row.GetChild("nameLabel").text = Common.LocalizedStringForKey(_packs[index].Config.Name);
		GButton buyButton = (GButton)row.GetChild("buyButton");
		buyButton.title = string.Format("$ {0}", product.price);
		buyButton.onClick.Set(() => SingletonData<IAPManager>.Instance.PurchaseProduct(product.productIdentifier));
	}
}
