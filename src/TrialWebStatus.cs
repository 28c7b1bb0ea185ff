/// <summary>
/// 经受考验web请求状态
/// </summary>
public enum TrialWebStatus
{
    /// <summary>
    /// Bit flags starting at 1 &lt;&lt; 1.
    /// </summary>
    None = 0,   // 初始状态

    /// <summary>
    /// 经受考验结束
    /// </summary>
    End = (1 << 1)
}
