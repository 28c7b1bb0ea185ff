/// <summary>
/// A shaft's products as its animation shows them, handed to a collect's listeners
/// (MantoDataCollectEvent); the shaft's falling products are not in the build, so it holds
/// nothing yet.
/// </summary>
public class MantoAnimationData
{
}
