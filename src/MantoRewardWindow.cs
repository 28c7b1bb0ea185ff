/// <summary>
/// Shows a popup whose virtual list has one row per mileage reward claim held by the
/// MantoDataHandler's mileage reward data. _claimDatas refers to that handler's list itself, so
/// each time numItems is reset the rows are re-rendered from the list's current contents. Dispose
/// removes the UI package before base disposal.
/// </summary>
public class MantoRewardWindow : PopupWindow<MantoRewardUI.MantoRewardMainNode> {
    private BaseUISource _uiSource;
    private System.Collections.Generic.List<MileageRewardClaimData> _claimDatas;
    public MantoRewardWindow() {
        _uiSource = new BaseUISource(true, new string[]{"MantoRewardUI"});
        AddUISource(_uiSource);
        PackageName = "MantoRewardUI";
        ResourceName = "MantoRewardMainNode";
    }
    public override void Dispose() {
        _uiSource.RemovePackage();
        base.Dispose();
    }
    protected override void OnInit() {
        base.OnInit();
        _mainNode.mainNode.list.SetVirtual();
        // The renderer is assigned before numItems is set, because setting numItems is what makes
        // the list render its rows.
        _mainNode.mainNode.list.itemRenderer = ItemRenderEvent;
        _claimDatas = DataHandler<MantoDataHandler>.Instance.MileageRewardData.ClaimDatas;
        _mainNode.mainNode.list.numItems = _claimDatas.Count;
        // A claim's answer reloads the claim list.
        GameLib.NotificationCenter.NotificationCenter.Default.Register(MantoDataHandler.MileageReload, this, msg => _mainNode.mainNode.list.numItems = _claimDatas.Count);
    }
    void ItemRenderEvent(int index, FairyGUI.GObject obj) {
        var cell = obj as MantoRewardUI.MantoRewardCellNode;
        cell.Reload(_claimDatas[index]);
    }
}
