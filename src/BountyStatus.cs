/// <summary>
/// Bounty state; Progressing is zero, so it is the default value.
/// </summary>
public enum BountyStatus
{
    Progressing,
    Achieve,
    Cooldown
}
