/*
 * How a chest's time gets reduced: None, ViewAd or VIP.
 */
namespace BattlePrepareUI
{
    public enum ChestReduceType
    {
        None,
        ViewAd,
        VIP
    }
}
