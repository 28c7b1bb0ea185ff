/// <summary>
/// Ids for local emails; the named ones are negative and None is zero.
/// </summary>
public enum LocalEmailId
{
    Facebooklike = -1,
    Questionnaire = -2,
    None = 0
}
