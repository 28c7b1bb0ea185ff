/*
 * A buy popup with a title, text and one buy button whose state page depends on what is being
 * bought. Pressing the button closes the window and runs the callback given at construction once.
 */
using CommonUI;

/// <summary>
/// this window is used for Add button on prop, cards equipment which showing when player receive
/// </summary>
public class BuyPropsWindow :PopupWindow<BuyPopupNode>
{
    /// <summary>
    /// The values are used as page indices of the buy button's state controller, so their order has
    /// to match that controller.
    /// </summary>
    public enum BuyType
    {
        Prop = 0,
        Weapon = 1,
        Equipment = 2
    };
    private BaseUISource _uiSource;

    BuyPropsWindow.BuyType m_BuyType;
    private string _title;
    private string _content;
    public BuyPropsWindow(string title,string content, BuyPropsWindow.BuyType buyType, AlertWindowOkEvent okEvent = null)
    {
        _uiSource = new BaseUISource(true, new string[]
        {
            "CommonUI"
        });
        AddUISource(_uiSource);
        PackageName = "CommonUI";
        ResourceName = "BuyPopupNode";
        _title = title;
        _content = content;
        _okEvent = okEvent;
        m_BuyType = buyType;
    }

    /// <summary>
    /// m_BuyType is not set here, so it keeps its default, Prop (0).
    /// </summary>
    public BuyPropsWindow(string title, string content ,AlertWindowOkEvent okEvent = null)
    {
        _uiSource = new BaseUISource(true, new string[]
        {
            "CommonUI"
        });
        AddUISource(_uiSource);
        PackageName = "CommonUI";
        ResourceName = "BuyPopupNode";
        _title = title;
        _content = content;
        _okEvent = okEvent;
    }

    public event AlertWindowOkEvent _okEvent;

    protected override void OnInit()
    {
        base.OnInit();
        _mainNode.buyProps.onClick.Add(OkEvent);
        _mainNode.titleLabel.text = _title;
        _mainNode.contentLabel.text = _content;
        _mainNode.buyProps.state.SetSelectedIndex((int)m_BuyType);
    }

    public override void Dispose()
    {
        base.Dispose();
        _uiSource.RemovePackage();
    }

    private void OkEvent()
    {
        // The callback is cleared after running, so it fires at most once.
        CloseBtnEvent();
        if (_okEvent != null)
        {
            _okEvent();
            _okEvent = null;
        }
    }
}
