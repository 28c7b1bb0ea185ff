/// <summary>
/// Prop kinds: Illusion, Calm, Rebound, GodHand and IceWall, with None at zero.
/// </summary>
public enum PropType
{
    None,
    Illusion,
    Calm,
    Rebound,
    GodHand,
    IceWall
}
