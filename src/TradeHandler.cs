/// <summary>
/// String constants: notification names for trade, exchange-group, refresh and super-trade results,
/// plus the trade type identifiers "trade" and "exchange".
/// </summary>
public class TradeNotification
{
    public const string DataReload = "TradeDataReload";
    public const string SingleDataReload = "TradeSingleDataReload";
    public const string ExchangeGroupDataReload = "ExchangeGroupDataReload";
    public const string RefreshTradeResult = "RefreshTradeResult";
    public const string SuperTradeEndResult = "SuperTradeEndResult";
}

public class TradeType
{
    public const string trade = "trade";
    public const string exchange = "exchange";
}
