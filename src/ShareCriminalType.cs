public enum ShareCriminalType
{
    /// <summary>
    /// What content a share refers to. None means not set yet.
    /// </summary>
    None,   // 初始化状态
    PVE,    // PVE
    Trade   // Trade
}
