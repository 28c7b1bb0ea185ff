/*
 * Shows a popup list of foremen for a given list of battle-prepare ids and keeps that list
 * current. The constructor fetches the sorted foremen. OnInit binds them to a virtual list through
 * listRenderer and subscribes to five reload notifications, each of which runs reloadData to fetch
 * the list again. Dispose removes those registrations before releasing the UI package, so the
 * notification center stops calling into a disposed window.
 */
using System.Collections.Generic;
using EducationUI;
using GameLib.NotificationCenter;

public class BattleCowboysUpgradeWindow : PopupWindow<BattleUpgradeNode>
{
    /// <summary>
    /// Rows shown by cowboyList, in the same order as the list's items. reloadData replaces the
    /// whole list.
    /// </summary>
    List<ForemanData> _topCellNodeList;

    private BaseUISource _uiSource;
    /// <summary>
    /// The list object passed in is kept, not copied, so later changes the caller makes to it are
    /// seen by reloadData and listRenderer.
    /// </summary>
    List<int> _battlePrepareIds; // limit id list

    public BattleCowboysUpgradeWindow(List<int> battlePrepareIds)
    {
        _uiSource = new BaseUISource(true, "EducationUI");
        this.AddUISource(_uiSource);

        this.PackageName = "EducationUI";
        this.ResourceName = "BattleUpgradeNode";
        _battlePrepareIds = battlePrepareIds;
        _topCellNodeList = DataHandler<ForemanDataHandler>.Instance.GetBattleTypeSortForemans(_battlePrepareIds);
    }

    protected override void OnInit()
    {
        base.OnInit();
        _mainNode.closeButton.onClick.Add(CloseBtnEvent);
        _mainNode.cowboyList.SetVirtual();
        _mainNode.cowboyList.itemRenderer = listRenderer;
        // numItems is set after itemRenderer, so that many rows render through listRenderer. An
        // empty fetched list gives 0 rows.
        _mainNode.cowboyList.numItems = _topCellNodeList.Count;

        NotificationCenter.Default.Register(ForemanDataHandler.DataReloadList, this, (msg) => { reloadData(); });
        NotificationCenter.Default.Register("WeaponDataReloadListNotification", this, (msg) => { reloadData(); });
        NotificationCenter.Default.Register("ArmorDataReloadListNotification", this, (msg) => { reloadData(); });

        NotificationCenter.Default.Register(FoodDataHandler.DataReloadAll, this, (msg)   => { reloadData();});
        //ResourceDataReload
        NotificationCenter.Default.Register(ResourceDataHandler.DataReload, 
                                            this, 
            (msg) => { 
                // `as` yields null when UserInfo is not a ResourceData, and the null check then
                // skips the reload.
                ResourceData data = msg.UserInfo as ResourceData;
                // Only gold (resource id 1) changes this list; other resource updates are ignored.
                if(data != null && data.Id == ResourceType.Gold)
                {
                    reloadData();
                }

            });

    }

    void reloadData()
    {
        _topCellNodeList = DataHandler<ForemanDataHandler>.Instance.GetBattleTypeSortForemans(_battlePrepareIds);
        // The field is replaced before numItems is set, so the rows this assignment re-renders
        // read the new list.
        _mainNode.cowboyList.numItems = _topCellNodeList.Count;
    }

    override public void Dispose()
    {
        // Each of the five registrations made in OnInit is removed here, matched by name and by
        // this window as owner.
        NotificationCenter.Default.RemoveRegister(ForemanDataHandler.DataReloadList, this, null);
        NotificationCenter.Default.RemoveRegister("WeaponDataReloadListNotification", this, null);
        NotificationCenter.Default.RemoveRegister("ArmorDataReloadListNotification", this, null);
        NotificationCenter.Default.RemoveRegister(FoodDataHandler.DataReloadAll, this, null);
        NotificationCenter.Default.RemoveRegister(ResourceDataHandler.DataReload, this, null);

        _uiSource.RemovePackage();
        base.Dispose();
    }

    private void listRenderer(int index, FairyGUI.GObject obj)
    {
        BattlePrepareHeroCellNode cell = obj as BattlePrepareHeroCellNode;
        // index runs from 0 to numItems - 1 and maps directly to positions in _topCellNodeList.
        ForemanData foremanData = _topCellNodeList[index];
        cell.ReloadData(foremanData);
        cell.status.selectedPage = "selected";
        // The cell receives the same list object as this window, not a copy.
        cell.inBattleList = _battlePrepareIds;

        if(_battlePrepareIds.Contains(foremanData.Id)) //in battle
        {
            bool isChange = false;
            bool isInPrepare = false;
            bool isUpgrade = DataHandler<ForemanDataHandler>.Instance.CheckInBattleCanUpgradeId(foremanData.Id);
            DataHandler<BattlePrepareDataHandler>.Instance.CheckForemanHighEquipment(_battlePrepareIds,foremanData.Id, ref isChange, ref isInPrepare);
            // Both flags start false, so the equipment red point shows only when the handler sets
            // at least one of them.
            cell.equipmentButton.redpoint.selectedPage = (isChange || isInPrepare) ? "yes" : "no";
            cell.upgradeButton.redpoint.selectedPage = isUpgrade ? "yes" : "no";
            // battleIndex is 1-based: the first row, at index 0, gets battleIndex 1.
            cell.battleIndex = index + 1;
            cell.heroIconNode.teamStatic.selectedPage = "yes";
        }
        else
        {
            // Foremen not in the battle list get no red points and no team marker.
            cell.equipmentButton.redpoint.selectedPage = "no";
            cell.upgradeButton.redpoint.selectedPage = "no";
            cell.heroIconNode.teamStatic.selectedPage = "no";
        }

    }

    public BattlePrepareHeroCellNode getHeroCellNode()
    {
        // Returns the first child, in GetChildren order, whose foreman data is set and has a
        // non-zero weapon instance id. Returns null when no child matches.
        foreach(var child in _mainNode.cowboyList.GetChildren())
        {
            BattlePrepareHeroCellNode cell = child as BattlePrepareHeroCellNode;
            if(cell.ForemanData != null
               && cell.ForemanData.WeaponInstanceId != 0)
            {
                return cell;
            }
        }

        return null;
    }
}
