/*
 * Shows a locked notice from the CommonUI package. Its only wiring is the OK button, which closes
 * the window through the base window's close handler.
 */
using CommonUI;

public class TradeLockedWindow : PopupWindow<TradeLockedNode>
{
    private BaseUISource _uiSource;

    public TradeLockedWindow()
        : base()
    {
        _uiSource = new BaseUISource(splitPackage: true, names: new string[] { "CommonUI" });
        AddUISource(_uiSource);
        PackageName = "CommonUI";
        ResourceName = "TradeLockedNode";
    }

    protected override void OnInit()
    {
        base.OnInit();

        _mainNode.okButton.onClick.Add(OnOkBtnEvent);
    }

    /// <summary>
    /// Passes the OK click to the shared close path, so it closes the same way as the base close
    /// button.
    /// </summary>
    private void OnOkBtnEvent()
    {
        CloseBtnEvent();
    }
}
