/// <summary>
/// Order section web request states: None, or RefreshTrade with the value 1.
/// </summary>
public enum OrderSectionWebStatus
{
    None = 0,
    RefreshTrade = 1,
}
