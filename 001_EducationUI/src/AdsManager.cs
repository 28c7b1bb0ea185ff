using Ads;

/// <summary>
/// Lifecycle of an ad load, from Init through Request to Success or Failed; None is the default
/// value of a fresh field.
/// </summary>
public enum AdsStatus
{
    None,
    Init,
    Request,
    Success,
    Failed
}

/// <summary>
/// Outcome of one ad playback. Only Rewarded means the user watched to the end; ClosedEarly and
/// Rejected both give nothing.
/// </summary>
public enum AdsPlayStatus
{
    None,
    Show,
    ClosedEarly,
    Rejected,
    Rewarded
}

/// <summary>
/// The flag reports whether the ad play counts as successful for the caller.
/// </summary>
public delegate void OnPlayAdResultDelegate(bool result);

/// <summary>
/// The rewarded videos: whether one is ready, and showing one, whose outcome goes to
/// OnPlayAdResult (true when the player watched it to the end).
/// </summary>
public class AdsManager : SingletonData<AdsManager>
{
    public OnPlayAdResultDelegate OnPlayAdResult;

    public bool HasVideoAd
    {
        get { return VideoAd.IsReady; }
    }

    public void ShowVideoAd()
    {
        VideoAd.Show(rewarded =>
        {
            if (OnPlayAdResult != null)
            {
                OnPlayAdResult(rewarded);
            }
        });
    }
}
