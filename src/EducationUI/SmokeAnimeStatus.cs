/*
 * Smoke animation kinds: None, JumpSmoke, or run smoke to left or right.
 */
namespace EducationUI
{
    public enum SmokeAnimeStatus
    {
        None,
        JumpSmoke,
        LeftRunSmoke,
        RightRunSmoke
    }
}
