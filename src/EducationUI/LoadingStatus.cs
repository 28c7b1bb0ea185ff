/*
 * Loading states: None, Pause, FBLike, InsFollw, FBShare, ViewAd and IsVip.
 */
namespace EducationUI
{
    public enum LoadingStatus
    {
        None,
        Pause,
        FBLike,
        InsFollw,
        FBShare,
        ViewAd,
        IsVip
    }
}
