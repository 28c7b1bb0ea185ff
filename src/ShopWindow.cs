using ShopUI;

/// <summary>
/// The shop, the ShopUI package's ShopWindowNode; its close button closes it. The shop's packs are
/// not in the slice.
/// </summary>
public class ShopWindow : PopupWindow<ShopWindowNode>
{
	public ShopWindow()
	{
		AddUISource(new BaseUISource(true, "ShopUI"));
		PackageName = "ShopUI";
		ResourceName = "ShopWindowNode";
	}

	protected override void OnInit()
	{
		base.OnInit();
		_mainNode.closeButton.onClick.Add(CloseBtnEvent);
	}
}
