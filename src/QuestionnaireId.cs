/// <summary>
/// Questionnaire ids, one Android and one iOS entry, plus None.
/// </summary>
public enum QuestionnaireId
{
    None,
    QuestionnaireIdAndroid1,
    QuestionnaireIdIos1
}
