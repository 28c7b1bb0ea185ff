/// <summary>
/// The close events of the FAQ windows that are open; the close button of each runs them all.
/// </summary>
public static class FAQWindowsController
{
	private static FAQWindowDelegate _windowCloseEvent;

	public static void addWindowCloseEvent(FAQWindowDelegate closeEvent)
	{
		_windowCloseEvent += closeEvent;
	}

	public static void removeWindowCloseEvent(FAQWindowDelegate closeEvent)
	{
		_windowCloseEvent -= closeEvent;
	}

	public static void closeWindows()
	{
		if (_windowCloseEvent != null)
		{
			_windowCloseEvent();
		}
	}
}
