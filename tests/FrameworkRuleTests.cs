/*
 * Tests the notification center's rule that observers sharing a name and key act together, the
 * text lookup's fallback to its key, the time formatters and the short form of counts.
 */
using GameLib.NotificationCenter;
using Xunit;

public class FrameworkRuleTests
{
	[Fact]
	public void ObserversSharingANameAndKeyAreAllCalledAndRemovedTogether()
	{
		int calls = 0;
		// Both observers share the name and key: the first post calls both (1 + 10 = 11), one
		// removal drops both, and the second post adds nothing.
		NotificationCenter.Default.Register("RuleTest", "key", msg => calls++);
		NotificationCenter.Default.Register("RuleTest", "key", msg => calls += 10);

		NotificationCenter.Default.Post("RuleTest", dataObject: 1);
		NotificationCenter.Default.RemoveRegister("RuleTest", "key");
		NotificationCenter.Default.Post("RuleTest");

		Assert.Equal(11, calls);
	}

	[Fact]
	public void TextsFallBackToTheKeyAndTimesStartAtTheLargestUnit()
	{
		Assert.Equal("OK", Common.LocalizedStringForKey("OK"));
		Assert.Equal("no such text", Common.LocalizedStringForKey("no such text", true));
		// 3725 s is 1 h, 2 min and 5 s. 125 s starts at minutes, because a leading zero unit is
		// left out, and a negative time shows 0s.
		Assert.Equal("1h 2m 5s", Common.RemainingTimeHMS(3725));
		Assert.Equal("2m 5s", Common.RemainingTimeHMS(125));
		Assert.Equal("1d 1h 0m", Common.RemainingTimeDHM(90000, 3));
		Assert.Equal("0s", Common.RemainingTimeHMS(-5));
		Assert.Equal("1h 2m", DateTimeFormatter.CreateFormatter(DateTimeFormatMaxUnit.Auto, DateTimeFormatType.Normal, 2).GetFormatString(3725));
		// With Hour as the largest unit, 61 h 2 min 5 s stays as 61 hours, and the 2 parts are
		// joined by a colon.
		Assert.Equal("61:02", DateTimeFormatter.CreateFormatter(DateTimeFormatMaxUnit.Hour, DateTimeFormatType.Colon, 2).GetFormatString(61 * 3600 + 125));
	}

	[Fact]
	public void CountsAreShownWithTheirUnit()
	{
		Assert.Equal("999", 999L.toMPString());
		// 1500 is divided by a thousand and shown with one decimal and K.
		Assert.Equal("1.5K", 1500.toMPString());
		Assert.Equal("12.3M", 12345678L.toMPString());
		Assert.Equal("150K", 150000.toMPString());
	}
}
