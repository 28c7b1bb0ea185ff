/*
 * Callback signature carrying a selected flag and the TradeData it refers to.
 */
namespace EducationUI
{
    public delegate void OnTradeSelected(bool selected, TradeData tradeData);
}
