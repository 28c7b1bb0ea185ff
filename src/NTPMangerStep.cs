/// <summary>
/// Steps for NTPManger: StepNone is 0, and StepCheckTime follows implicitly as 1.
/// </summary>
public enum NTPMangerStep
{
    StepNone = 0,
    StepCheckTime
}
