using Ads;
using FairyGUI;
using GameLib.NotificationCenter;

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
/// The rewarded videos: whether one is ready, requesting one (RequestAdResult is posted with
/// whether one is ready) and showing one, whose outcome goes to OnPlayAdResult and is posted as
/// PlayAdResult (true when the player watched it to the end).
/// </summary>
public class AdsManager : SingletonData<AdsManager>
{
    public const string RequestAdResult = "RequestAdResult";
    public const string PlayAdResult = "PlayAdResult";

    public OnPlayAdResultDelegate OnPlayAdResult;

    public bool HasVideoAd
    {
        get { return VideoAd.IsReady; }
    }

    /// <summary>
    /// Shows a ready video; false when none is ready.
    /// </summary>
    public bool ShowVideoAd()
    {
        if (!HasVideoAd)
        {
            return false;
        }
        VideoAd.Show(rewarded =>
        {
            if (OnPlayAdResult != null)
            {
                OnPlayAdResult(rewarded);
            }
            NotificationCenter.Default.Post(PlayAdResult, this, rewarded);
        });
        return true;
    }

    public void ScheduleRequestVideoAd(float delay)
    {
        Timers.inst.Add(delay, 1, param => NotificationCenter.Default.Post(RequestAdResult, this, HasVideoAd));
    }
}
