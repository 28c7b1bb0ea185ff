/*
 * NPC activity stages None, Leave, Enter and End, in that numeric order.
 */
namespace EducationAnimation
{
    public enum NpcActiveStatus
    {
        None,
        Leave,
        Enter,
        End
    }
}
