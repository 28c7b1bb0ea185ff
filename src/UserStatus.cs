/// <summary>
/// User tier, normal or vip; normal is zero and the default.
/// </summary>
public enum UserStatus
{
    normal,
    vip
}
