/*
 * NPC idle states: None, EnterSay, Normal, Wave, NpcClick and SayInfo.
 */
namespace EducationAnimation
{
    public enum NpcIdleStatus
    {
        None,
        EnterSay,
        Normal,
        Wave,
        NpcClick,
        SayInfo
    }
}
