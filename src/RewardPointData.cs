/*
 * Holds the order point balance and its object config, and answers whether a cost is covered; the
 * balance changes only through ReloadData.
 */
using GameLib;

public class RewardPointData : IObjectCount, IObject
{
    private ObjectData _objectConfig;

    private long _count;

    public ObjectData GetObjectData => _objectConfig;

    public long count => _count;

    public RewardPointData()
    {
        _objectConfig = ConfigHandler<ObjectDataHandler>.Instance.GetObjectConfig(ObjectKey.orderPoint);
    }

    public bool CheckEnough(long cost)
    {
        return GetLackCount(cost) <= 0;
    }

    public long GetLackCount(long cost)
    {
        // Clamped at 0, so a surplus is never reported as a negative shortfall.
        return Mathl.Max(0L, cost - count);
    }

    /// <summary>
    /// Replaces the balance outright rather than adding to it.
    /// </summary>
    public void ReloadData(long count)
    {
        _count = count;
    }
}
