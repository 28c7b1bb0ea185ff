public enum ServerStatus
{
    /// <summary>
    /// Maintenance states in rising order.
    /// </summary>
    None,               // 默认状态
    WillMaintenance,    // 即将进入维护状态
    InMaintenance       // 正在维护
}
