using FairyGUI;

/// <summary>
/// The result of a PVE battle: the stage fought and how it ended (a BattleResultStatus as an int).
/// Its package (PVEUI) is not in the slice, so it shows nothing; the guide after a won stage
/// (PVEBattleOverTrigger) waits for it on top.
/// </summary>
public class BattlePVEResultWindow : PopupWindow<GComponent>
{
	public int stageId;

	public int resultStatus;

	public BattlePVEResultWindow(int stageId, int resultStatus)
	{
		this.stageId = stageId;
		this.resultStatus = resultStatus;
	}
}
