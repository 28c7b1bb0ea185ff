/// <summary>
/// Each value is a distinct bit, so states combine. For example, DrawGun | Stop is 5.
/// </summary>
public enum HeroStatusOption
{
    None = 0,
    DrawGun = 1,
    Dizzy = 2,
    Stop = 4
}
