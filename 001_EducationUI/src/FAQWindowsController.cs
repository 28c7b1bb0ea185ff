/// <summary>
/// The close events of the FAQ windows that are open.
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
}
