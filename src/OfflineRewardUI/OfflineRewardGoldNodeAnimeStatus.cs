/*
 * Gold node animation stages: Prepare, ChangeColor, Animate, Reload, Over, after None.
 */
namespace OfflineRewardUI
{
    public enum OfflineRewardGoldNodeAnimeStatus
    {
        None,
        Prepare,
        ChangeColor,
        Animate,
        Reload,
        Over
    }
}
