/// <summary>
/// Bit flags that start at 1 &lt;&lt; 1, so they can be combined with OR.
/// </summary>
public enum CdKeyWebStatus
{
    None = 0,

    /// <summary>
    /// 兑换cdKey
    /// </summary>
    Exchange = (1 << 1),

    GetAll = (1 << 2),
}
