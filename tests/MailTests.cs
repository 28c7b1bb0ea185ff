/*
 * Opens mail windows over the booted test game, then checks the requests sent to the test server,
 * the notifications posted and the state left in EmailDataHandler, the status bar and the popup
 * stack. The constructor subscribes to the reward and delete notifications and records each one
 * with the mailId of the request behind it. That is how a test tells an answered request from a
 * refused one, which posts nothing. Dispose unsubscribes and empties the mail table before
 * stopping the game, so the next test starts with no mail and no subscription.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EducationUI;
using EmailUI;
using GameHTTP;
using GameLib.NotificationCenter;
using GameServer;
using UnityEngine;
using Xunit;

/// <summary>
/// The player's mail on the main screen: a mail window shows a mail of the player's table, taking
/// its reward and deleting it go to the server, and the answers change what the player holds.
/// </summary>
public class MailTests : IDisposable
{
	/// <summary>
	/// Each entry is a notification name followed by the mailId of the request that posted it, in
	/// posting order.
	/// </summary>
	readonly List<string> posted = new List<string>();

	public MailTests()
	{
		TestGame.LoadPlayer();
		TestGame.Boot();
		// The message source is cast to HTTPRequest, so these notifications are expected to be
		// posted by a request's answer.
		foreach (string name in new[] { "EmailDataGetMailRewardNotification", "EmailDataDelNotification" })
			NotificationCenter.Default.Register(name, this, msg => posted.Add(name + " " + ((HTTPRequest)msg.Source).Params["mailId"]));
	}

	public void Dispose()
	{
		NotificationCenter.Default.RemoveRegister(this);
		DataHandler<EmailDataHandler>.Instance.SetSyncData(new Dictionary<string, object>());
		TestGame.Stop();
	}

	/// <summary>
	/// Module, action and mailId of the most recent request; Params has to hold a mailId for this
	/// to work.
	/// </summary>
	static string LastRequest()
	{
		ServerRequest last = Server.Instance.Requests.Last();
		return last.Module + "/" + last.Action + " " + last.Params["mailId"];
	}

	/// <summary>
	/// Shows the daily reward window for a mail, mail 1 by default, and ticks once so the checkMail
	/// sent on opening is answered before the node is returned.
	/// </summary>
	EmailDailyRewardsNode OpenDailyReward(int mailId = 1)
	{
		var window = new EmailDailyRewardsWindow(DataHandler<EmailDataHandler>.Instance.GetEmailData(mailId));
		PopupManager.Instance.ShowWindow(window);
		Engine.Tick(0.1f);
		return (EmailDailyRewardsNode)window.MainNode;
	}

	[Fact]
	public void RewardMailShowsItsRewardAndTakingItPaysTheDollarsAndShowsTheDeletePage()
	{
		EmailDailyRewardsNode node = OpenDailyReward();

		Assert.Equal("Daily reward", node.title.text);
		Assert.Equal("For today", node.content.text);
		Assert.Equal("reward", node.status.selectedPage);
		Assert.Equal("X5", ((EmailReward1)node.rewardList.GetChildAt(0)).rewardNumber.text);
		// A new mail is marked read, on the server and on the device.
		Assert.Equal("Mail/checkMail 1", LastRequest());
		Assert.False(DataHandler<EmailDataHandler>.Instance.GetEmailData(1).isNew);

		node.grabButton.onClick.Call();
		Engine.Tick(0.1f);

		Assert.Equal("Mail/getMailReward 1", LastRequest());
		Assert.Equal(new[] { "EmailDataGetMailRewardNotification 1" }, posted);
		// The player holds 40 dollars, as the refused case shows, so the reward of 5 brings the
		// counter to 45.
		Assert.Equal("45", EducationNode.educationNode.statusNode.dollar.count.text);
		Assert.Equal("delete", node.status.selectedPage);
		EmailData mail = DataHandler<EmailDataHandler>.Instance.GetEmailData(1);
		Assert.False(mail.rewardStatus);
		Assert.Equal("Daily reward", mail.title);
		// The dollars fly to the counter and are gone once the animation ends.
		Assert.True(node.rewardAnimationNode.visible);
		// Two seconds of ticks are enough for the flight animation to finish and hide the node.
		Engine.Tick(2f);
		Assert.False(node.rewardAnimationNode.visible);
	}

	[Fact]
	public void ThanksMailListsTheNamesAndDeletingItClosesItAndDropsTheMail()
	{
		var window = new EmailThankWindow(DataHandler<EmailDataHandler>.Instance.GetEmailData(2));
		PopupManager.Instance.ShowWindow(window);
		Engine.Tick(0.1f);
		EmailThankWindowNode node = ((EmailThanksNode)window.MainNode).emailNode;
		Assert.Equal(new[] { "Ann", "Bo" }, node.list.GetChildren().Select(x => ((NameNode)x).nameText.text));

		node.deleteButton.onClick.Call();
		Engine.Tick(0.1f);

		Assert.Equal("Mail/delMail 2", LastRequest());
		Assert.Equal(new[] { "EmailDataDelNotification 2" }, posted);
		// Deleting also closes the window, leaving nothing on the popup stack.
		Assert.Null(PopupManager.Instance.GetTopWindow());
		Assert.Null(DataHandler<EmailDataHandler>.Instance.GetEmailData(2));
		// Only mail 1 is left, keyed by its id as a string.
		Assert.Equal(new[] { "1" }, DataHandler<EmailDataHandler>.Instance.GetEmailDatas().Keys);
	}

	[Fact]
	public void RewardRefusedByTheServerLeavesTheMailAndTheDollars()
	{
		// The refusal is tied to getMailReward alone, so the checkMail sent when the window opens
		// is still answered normally.
		Server.Instance.AnswerError("Mail", "getMailReward", (int)ServerErrorCode.ITEM_NOT_ENOUGH);
		EmailDailyRewardsNode node = OpenDailyReward();

		node.grabButton.onClick.Call();
		Engine.Tick(0.1f);

		Assert.Equal("Mail/getMailReward 1", LastRequest());
		// A refused reward posts no notification, keeps the reward page and leaves rewardStatus
		// set and the dollars at 40.
		Assert.Empty(posted);
		Assert.Equal("reward", node.status.selectedPage);
		Assert.True(DataHandler<EmailDataHandler>.Instance.GetEmailData(1).rewardStatus);
		Assert.Equal("40", EducationNode.educationNode.statusNode.dollar.count.text);
	}

	[Fact]
	public void ADailyMailClosedByItsDeleteHearsNoMoreOfTheMailsOpenedAfter()
	{
		// Adds mails 3 and 4, both new and with empty reward lists, next to the mails already
		// held.
		DataHandler<EmailDataHandler>.Instance.SetCacheData(TestGame.Json("{\"main\": {\"3\": {\"mailId\": 3, \"mailType\": 1, \"isNew\": true, \"rewardList\": []}, \"4\": {\"mailId\": 4, \"mailType\": 1, \"isNew\": true, \"rewardList\": []}}}"));
		// Mail 1's window is closed by its delete button. The two windows opened afterwards must
		// not make it act again, so the last request is the checkMail of mail 4.
		OpenDailyReward().deleteButton.onClick.Call();
		Engine.Tick(0.1f);
		Assert.Null(PopupManager.Instance.GetTopWindow());

		OpenDailyReward(3);
		OpenDailyReward(4);

		Assert.Equal("Mail/checkMail 4", LastRequest());
	}

	[Fact]
	public void TheFollowRewardWindowOpenedWithNoFollowMailClosesAgain()
	{
		// The player's table holds no mail for this window, so it closes again right after being
		// shown.
		PopupManager.Instance.ShowWindow(new EmailFBRewardWindow());
		Engine.Tick(0.1f);

		Assert.Null(PopupManager.Instance.GetTopWindow());
	}
}
