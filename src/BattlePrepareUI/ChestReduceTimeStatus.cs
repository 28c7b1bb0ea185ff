/*
 * States for reducing a chest's timer: None, Loading or ReduceTime.
 */
namespace BattlePrepareUI
{
    public enum ChestReduceTimeStatus
    {
        None,
        Loading,
        ReduceTime
    }
}
