namespace ShareUI
{
	/// <summary>
	/// Closes the window that shows the share poster.
	/// </summary>
	public delegate void ShareCloseWindowEvent();
}
