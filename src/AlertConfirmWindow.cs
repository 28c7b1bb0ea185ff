/*
 * Asks the player to confirm using an item card on a target, and on confirmation sends the use
 * request for that item and target. The constructor stores the position, target, item and card
 * node. OnInit builds the prompt text, wires both buttons and listens for item reloads. Either
 * button hides the card node's two masks and closes the window. Dispose drops the notification
 * registration and the package.
 */
using FairyGUI;
using UnityEngine;
using UsingCardUI;
using CommonUI;
using GameLib.NotificationCenter;

public class AlertConfirmWindow : PopupWindow<AlertConfirmNode>
{
    private BaseUISource _uiSource;
    private Vector2 _pos;
    private MantoData _mantoData;
    private ItemData _itemData;
    private UsingCardNode _usingCardNode;
    public AlertConfirmButton confirmButton;
    public AlertCancelButton cancelButton;
    public GTextField content;
    public AlertConfirmWindow(Vector2 pos, MantoData mantoData, ItemData itemData, UsingCardNode usingCardNode)
    {
        _pos = pos;
        _mantoData = mantoData;
        _itemData = itemData;
        _usingCardNode = usingCardNode;
        // The CommonUI package is added as a UI source so it is available to this window; Dispose
        // removes it again.
        _uiSource = new BaseUISource(true, new string[]
        {
            "CommonUI"
        });
        AddUISource(_uiSource);
        BackgroundAlpha = 0;
        PackageName = "CommonUI";
        ResourceName = "AlertConfirmNode";
    }

    public override void Dispose()
    {
        NotificationCenter.Default.RemoveRegister(this);
        _uiSource.RemovePackage();
        base.Dispose();
    }

    protected override void OnInit()
    {
        base.OnInit();
        // Only the vertical position comes from the constructor's vector; x stays as laid out in
        // the package.
        _mainNode.alert.y = _pos.y;
        content = _mainNode.contentLabel;
        ProductLineConfigData productLineConfigData = _itemData.AbilityData.GetProductLineConfigData(_mantoData);
        // With no product line config for this target, the label keeps the template's text.
        if (productLineConfigData != null)
        {
            ObjectData config = ConfigHandler<ObjectDataHandler>.Instance.GetObjectConfig(productLineConfigData.ObjectKey);
            // The prompt combines the ability's effect time as remaining-time text (with 3 passed
            // as the second argument) and the localized title of the config object.
            content.text = string.Format(Common.LocalizedStringForKey("CONFIRM {0} {1}\rINCOME INCREASE?"),
                Common.RemainingTimeText(_itemData.AbilityData.EffectTime, 3), Common.LocalizedStringForKey(config.Title));
        }
        confirmButton = _mainNode.sureButton;
        cancelButton = _mainNode.cancelButton;
        confirmButton.onClick.Add(ConfirmBtnEvent);
        cancelButton.onClick.Add(CancelBtnEvent);
        // Re-enables touch once the same ItemData instance is reloaded; the reference comparison
        // ignores reloads of other items.
        NotificationCenter.Default.Register(ItemNotification.DataReload, this, (NotificationMessage msg) =>
        {
            ItemData itemData = msg.UserInfo as ItemData;
            if (_itemData != itemData)
            {
                return;
            }
            touchable = true;
        });
    }

    private void ConfirmBtnEvent()
    {
        // On success, touch is turned off until the DataReload notification for this item restores
        // it; on failure, the code goes to PopupManager. The masks are hidden and the window
        // closed in both cases.
        var code = DataHandler<ItemDataHandler>.Instance.WebUse(_itemData.Id, _mantoData.id);
        if (code != ServerErrorCode.NO_ERROR)
        {
            PopupManager.ProcessErrorCode(code);
        }
        else
        {
            touchable = false;
        }
        _usingCardNode.maskTop.visible = false;
        _usingCardNode.maskBottom.visible = false;
        CloseBtnEvent();
    }

    private void CancelBtnEvent()
    {
        _usingCardNode.maskTop.visible = false;
        _usingCardNode.maskBottom.visible = false;
        CloseBtnEvent();
    }
}
