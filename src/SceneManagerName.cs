/// <summary>
/// Scene manager names; Loading is zero and thus the default value.
/// </summary>
public enum SceneManagerName
{
    Loading,
    EduMain,
    Game,
    Transition
}
