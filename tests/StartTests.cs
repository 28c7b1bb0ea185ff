using Xunit;

public class StartTests
{
	[Fact]
	public void InitServerUrlFillsTheServerAddresses()
	{
		CommonConfig.InitServerUrl();

		Assert.StartsWith("https://", CommonConfig.ServerUrl);
		Assert.StartsWith("wss://", CommonConfig.WebSocketUrl);
		Assert.EndsWith("/avatar/", CommonConfig.AvatarUrl);
	}
}
