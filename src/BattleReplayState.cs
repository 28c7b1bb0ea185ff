/// <summary>
/// Battle replay mode: record only, replay only, both, or None.
/// </summary>
public enum BattleReplayState
{
    None,
    RecordOnly,
    ReplayOnly,
    RecordAndReplay
}
