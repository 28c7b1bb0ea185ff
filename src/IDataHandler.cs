/// <summary>
/// 数据处理接口
/// </summary>
public interface IDataHandler : IConfigHandler
{
    /// <summary>
    /// 从存储里面去加载用户数据
    /// </summary>
    void LoadUserData();

    /// <summary>
    /// 重新赋值缓存数据
    /// </summary>
    void ReloadUserData();

    /// <summary>
    /// 删除本地IDataHandler的缓存数据
    /// </summary>
    void CleanCacheData();

    /// <summary>
    /// 赋值缓存数据
    /// </summary>
    void SetCacheData(object userData);

    /// <summary>
    /// 赋值同步数据
    /// </summary>
    void SetSyncData(object userData);

    /// <summary>
    /// 赋值从Redis里加载的数据
    /// </summary>
    void SetRedisData(object data);

    /// <summary>
    /// 删数据
    /// </summary>
    void DropDB();
}
