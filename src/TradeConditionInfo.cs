/// <summary>
/// Pairs a trade id with its current group id, held as two public fields.
/// </summary>
public struct TradeConditionInfo
{
    public int tradeId;
    public int currentGroupId;
}
