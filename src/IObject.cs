/// <summary>
/// 物品查询
/// </summary>
public interface IObject
{
    /// <summary>
    /// Config entry describing this object.
    /// </summary>
    ObjectData GetObjectData { get; }
}

/// <summary>
/// 物品数量查询
/// </summary>
public interface IObjectCount : IObject
{
    /// <summary>
    /// 物品数量
    /// </summary>
    long count { get; }

    /// <summary>
    /// 检查是否足够
    /// </summary>
    /// <param name="cost">消耗</param>
    /// <returns>是否足够</returns>
    bool CheckEnough(long cost);

    /// <summary>
    /// return a lack count
    /// </summary>
    /// <param name="cost"></param>
    /// <returns></returns>
    long GetLackCount(long cost);
}
