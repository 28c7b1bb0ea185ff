/*
 * Popup for sharing, built from the ShareUI package for a page name and an optional foreman
 * config. OnInit makes a click on either poster close the window, and hands the page, config and a
 * close callback to the main node's reload.
 */
using ShareUI;

public class ShareWindow : PopupWindow<ShareNode>
{
    private BaseUISource _uiSource;
    private ForemanConfig _foremanConfig;
    private ShareCloseWindowEvent _shareCloseWindowEvent;
    private string _page;
    public ShareWindow(string page, ForemanConfig config = null)
    {
        _uiSource = new BaseUISource(true, "ShareUI");
        this.AddUISource(_uiSource);

        this.PackageName = "ShareUI";
        this.ResourceName = "ShareNode";
        _page = page;
        _foremanConfig = config;
    }

    override protected void OnInit()
    {
        base.OnInit();
        // The delegate is combined before reload is called. Delegates are immutable, so a later +=
        // would not reach the copy that reload receives.
        _shareCloseWindowEvent += CloseBtnEvent;
        (_mainNode.cowboyPosterNode).onClick.Add(CloseBtnEvent);
        (_mainNode.mantoPosterNode).onClick.Add(CloseBtnEvent);
        _mainNode.reload(_foremanConfig, _page, _shareCloseWindowEvent);
    }

    override public void Dispose()
    {
        _uiSource.RemovePackage();
        base.Dispose();
    }
}
