/*
 * Two-state flag for the ImapctAnime, None or Play; None is the default.
 */
namespace EducationUI
{
    public enum ImapctAnimeStatus
    {
        None,
        Play
    }
}
