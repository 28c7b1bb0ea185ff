/// <summary>
/// One product as a shaft's animation shows it, handed to a collect's listeners
/// (MantoDataCollectEvent); the shaft's falling products are not in the build, so it holds
/// nothing yet.
/// </summary>
public class ProductAnimationData
{
}
