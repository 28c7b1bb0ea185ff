using GameHTTP;
using GameLib.NotificationCenter;

/// <summary>
/// In-app purchases: a product is bought from the store by its store identifier; only a paid
/// purchase's receipt goes to the server (Shop/purchase), whose answer's changeObject grants what
/// was bought, and BuyProductResult is posted with the product's config. An unpaid purchase grants
/// nothing.
/// </summary>
public class IAPManager : SingletonData<IAPManager>
{
	public const string WebSocketModuleShop = "Shop";
	public const string WebSocketActionPurchase = "purchase";
	public const string BuyProductResult = "BuyProductResult";

	public void PurchaseProduct(string productIdentifier)
	{
		Billing.Store.Purchase(productIdentifier, OnPurchased);
	}

	private void OnPurchased(string productIdentifier, string receipt)
	{
		if (receipt == null)
		{
			Common.Log("purchase not paid: " + productIdentifier);
			return;
		}
		WebSocketRequest request = new WebSocketRequest(WebSocketModuleShop, WebSocketActionPurchase, OnWebPurchase);
		request.SetParams("productIdentifier", productIdentifier);
		request.SetParams("receipt", receipt);
		request.RequestStart();
	}

	private void OnWebPurchase(HTTPRequest request, HTTPMessage response)
	{
		if (response.ErrorCode == ServerErrorCode.NO_ERROR)
		{
			ModuleManager.Instance.SetObjects(response.Data.toDictionary().dictionaryValue("changeObject"));
			ShopProductConfig product = DataHandler<ShopDataHandler>.Instance.GetProductConfig(request.Params.stringValue("productIdentifier"));
			NotificationCenter.Default.Post(BuyProductResult, request, product);
		}
	}
}
