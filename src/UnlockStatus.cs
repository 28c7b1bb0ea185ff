/// <summary>
/// Unlock state: Locked, ThisArea or Unlocked; Locked is the default value.
/// </summary>
public enum UnlockStatus
{
    Locked,
    ThisArea,
    Unlocked
}
