/*
 * Ore node animation stages, same members and values as the gold node's.
 */
namespace OfflineRewardUI
{
    public enum OfflineRewardOreNodeAnimeStatus
    {
        None,
        Prepare,
        ChangeColor,
        Animate,
        Reload,
        Over
    }
}
