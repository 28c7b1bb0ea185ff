/// <summary>
/// Scene names from Loading to Test; each member's value is its position.
/// </summary>
public enum SceneName
{
    Loading,
    Education,
    Battle,
    Transition,
    Test
}
