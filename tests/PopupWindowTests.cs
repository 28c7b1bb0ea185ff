/*
 * Drives popups end to end: each test builds a window, passes it to
 * PopupManager.Instance.ShowWindow, reads labels off its MainNode, then fires a button's onClick
 * and checks the manager's top window and the window's isShowing and isDisposed flags. The
 * constructor loads and binds the common package, empties the UI root and subscribes to the
 * popup-hidden notification, so each test starts with no children on the root and records hidden
 * window names in _hidden. Dispose removes that subscription. Server error codes go through the
 * static PopupManager.ProcessErrorCode helpers, which show a SimpleAlertWindow.
 */
using System;
using System.Collections.Generic;
using CommonUI;
using FairyGUI;
using GameLib.MVC.Handler;
using GameLib.NotificationCenter;
using Xunit;

/// <summary>
/// Popup windows as a player meets them: opened through PopupManager, read on the UI root, closed
/// by their buttons.
/// </summary>
public class PopupWindowTests : IDisposable
{
	/// <summary>
	/// Receives the UserInfo string of every popup-hidden notification, in arrival order; the
	/// locked-notice test expects exactly one entry, "WeaponLockedNode".
	/// </summary>
	private readonly List<string> _hidden = new List<string>();

	public PopupWindowTests()
	{
		// What GameSetting's start does for the common package.
		UIPackage.AddPackage("CommonUI");
		CommonUIBinder.BindAll();
		// Removes index 0 until the root is empty, disposing each child because the second
		// argument is true, so a window left open by another test can't be reported as the top
		// window here.
		while (GRoot.inst.numChildren > 0)
		{
			GRoot.inst.RemoveChildAt(0, true);
		}
		// Registering with this as the owner lets Dispose remove the handler by owner alone;
		// without that, the handler of each earlier test instance would stay registered.
		NotificationCenter.Default.Register(NotificationDefine.PopupWindowOnHideNotification, this, msg => _hidden.Add((string)msg.UserInfo));
	}

	public void Dispose()
	{
		NotificationCenter.Default.RemoveRegister(this);
	}

	[Fact]
	public void LockedNoticeShowsItsTextAndOkClosesIt()
	{
		var window = new WeaponLockedWindow();
		PopupManager.Instance.ShowWindow(window);

		var node = (WeaponLockedNode)window.MainNode;
		Assert.True(PopupManager.Instance.CheckTopWindow("WeaponLockedNode"));
		Assert.Equal("WEAPON LOCKED", node.titleLabel.text);
		Assert.Equal("Weapons are not open yet.", node.contentLabel.text);

		// onClick.Call() runs the click listeners directly, so no touch input or frame is needed
		// before the asserts.
		node.okButton.onClick.Call();

		Assert.False(window.isShowing);
		Assert.True(window.isDisposed);
		Assert.Null(PopupManager.Instance.GetTopWindow());
		Assert.Equal(new[] { "WeaponLockedNode" }, _hidden);
	}

	[Fact]
	public void SimpleAlertOkClosesThenRunsItsCallbackOnce()
	{
		int okCount = 0;
		// Starts true so the assert at the end fails both when the callback never runs and when it
		// runs while the alert is still showing.
		bool shownWhenCalled = true;
		// Declared as null first so the lambda below can capture the variable; it is read only
		// inside the callback, which runs after the assignment.
		SimpleAlertWindow alert = null;
		alert = new SimpleAlertWindow("Title", "Content", () =>
		{
			okCount++;
			shownWhenCalled = alert.isShowing;
		});
		PopupManager.Instance.ShowWindow(alert);
		var node = (AlertPopupWindow)alert.MainNode;
		Assert.Equal("Content", node.contentLabel.text);

		alert.ConfirmButton.onClick.Call();
		// The second click reaches an alert that is already closed, and okCount staying at 1 shows
		// the callback does not run again.
		alert.ConfirmButton.onClick.Call();

		Assert.Equal(1, okCount);
		Assert.False(shownWhenCalled);
		Assert.Null(PopupManager.Instance.GetTopWindow());
	}

	[Fact]
	public void TopWindowIsTheLastShownUntilItCloses()
	{
		var lower = new TradeLockedWindow();
		var upper = new BattleLockedWindow();
		PopupManager.Instance.ShowWindow(lower);
		PopupManager.Instance.ShowWindow(upper);

		// The window shown last is the top one, and CheckTopWindow compares against its node name,
		// so the lower window's name gives false.
		Assert.Same(upper, PopupManager.Instance.GetTopWindow());
		Assert.True(PopupManager.Instance.CheckTopWindow("BattleLockedNode"));
		Assert.False(PopupManager.Instance.CheckTopWindow("TradeLockedNode"));

		((BattleLockedNode)upper.MainNode).okButton.onClick.Call();

		// Closing the upper window after its OK click restores the earlier one as top, still
		// showing.
		Assert.Same(lower, PopupManager.Instance.GetTopWindow());
		Assert.True(lower.isShowing);
	}

	[Fact]
	public void ErrorCodeShowsItsTextInAnAlertAndNoErrorShowsNothing()
	{
		// NO_ERROR produces no popup at all.
		PopupManager.ProcessErrorCode(ServerErrorCode.NO_ERROR);
		Assert.Null(PopupManager.Instance.GetTopWindow());

		PopupManager.ProcessErrorCode(ServerErrorCode.OBJECT_NOT_ENOUGH);

		var alert = Assert.IsType<SimpleAlertWindow>(PopupManager.Instance.GetTopWindow());
		Assert.Equal("Not enough resources!", ((AlertPopupWindow)alert.MainNode).contentLabel.text);
		alert.ConfirmButton.onClick.Call();
		Assert.Null(PopupManager.Instance.GetTopWindow());
	}

	[Fact]
	public void CostErrorNamesWhatIsLackingAndOkRetriesOnlyOnceItIsHeld()
	{
		// Seeds resource 1 with 1000 and resource 2 with 3; the asserted numbers below follow from
		// the count of resource 2.
		DataHandler<ResourceDataHandler>.Instance.SetSyncData(JsonParse.DeserializeObject<Dictionary<string, object>>("{\"main\": {\"1\": {\"id\": 1, \"count\": 1000}, \"2\": {\"id\": 2, \"count\": 3}}}"));
		int retries = 0;

		PopupManager.ProcessErrorCode(ServerErrorCode.DOLLAR_NOT_ENOUGH, 3, () => retries++);
		var alert = Assert.IsType<SimpleAlertWindow>(PopupManager.Instance.GetTopWindow());
		Assert.EndsWith("\nDollar x2", ((AlertPopupWindow)alert.MainNode).contentLabel.text);
		alert.ConfirmButton.onClick.Call();
		Assert.Equal(0, retries);

		// With 3 of resource 2 held, a need of 18 is shown as "Dollar x15" (18 − 3).
		PopupManager.ProcessErrorCodeForLackCount(ServerErrorCode.DOLLAR_NOT_ENOUGH, 18, () => retries++);
		alert = Assert.IsType<SimpleAlertWindow>(PopupManager.Instance.GetTopWindow());
		Assert.EndsWith("\nDollar x15", ((AlertPopupWindow)alert.MainNode).contentLabel.text);
		// Raising resource 2 to 20 covers the 18 needed, so the same OK click that did nothing at
		// 3 now runs the retry once.
		DataHandler<ResourceDataHandler>.Instance.SetCacheData(JsonParse.DeserializeObject<Dictionary<string, object>>("{\"main\": {\"2\": {\"count\": 20}}}"));
		alert.ConfirmButton.onClick.Call();
		Assert.Equal(1, retries);
	}
}
