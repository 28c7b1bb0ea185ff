/// <summary>
/// Offline production animation stages, covering ad loading, ad playback and boost animation.
/// </summary>
public enum OfflineProductionAnimeStatus
{
    None,
    Prepare,
    LoadingAds,
    PlayAds,
    AdsAnimate,
    BoostPrepare,
    BoostAnimate,
    Over
}
