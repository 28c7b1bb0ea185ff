using System;

/// <summary>
/// 订单web状态
/// </summary>
[Flags]
public enum OrderWebStatus
{
    /// <summary>
    /// Marked [Flags], and CompleteTrade uses bit 0.
    /// </summary>
    None = 0,
    /// <summary>
    /// 完成交易
    /// </summary>
    CompleteTrade = 1,    
}
