/// <summary>
/// 数据存储方式
/// </summary>
public enum DataSaveType
{
    /// <summary>
    /// 纯内存方式（数据结束后会丢失）
    /// </summary>
    Memory = 1,
    
    /// <summary>
    /// 数据库
    /// </summary>
    DB,

    /// <summary>
    /// 手机系统PlayerPref
    /// </summary>
    PlayerPref,
}
