/*
 * Gold box node animation stages, from Start through two holds to Full_Hold.
 */
namespace EducationUI
{
    public enum GoldBoxNodeAnimeStatus
    {
        None,
        Start,
        Hold1,
        Hold2,
        Full,
        Full_Hold
    }
}
