using FairyGUI;

/// <summary>
/// The PVE adventure, its chapters and stages. Its package (PVEUI) is not in the slice, so it shows
/// nothing; the guide of the PVE idle reward (CheckGetPveIdleRewardTrigger) waits for it on top.
/// </summary>
public class PVEAdventureWindow : PopupWindow<GComponent>
{
}
