using UsingCardUI;

/// <summary>
/// The item card's pick list: the shafts to use the item on, each asking AlertConfirmWindow.
/// </summary>
public class UsingCardWindow : PopupWindow<UsingCardNode>
{
	private BaseUISource _uiSource;
	private ItemData _itemData;

	public UsingCardWindow(ItemData itemData)
	{
		_itemData = itemData;
		_uiSource = new BaseUISource(true, new string[]
		{
			"UsingCardUI"
		});
		AddUISource(_uiSource);
		PackageName = "UsingCardUI";
		ResourceName = "UsingCardNode";
	}

	public override void Dispose()
	{
		_uiSource.RemovePackage();
		base.Dispose();
	}

	protected override void OnInit()
	{
		base.OnInit();
		_mainNode.ItemData = _itemData;
		_mainNode.ReloadList();
		_mainNode.closeButton.onClick.Add(CloseBtnEvent);
	}
}
