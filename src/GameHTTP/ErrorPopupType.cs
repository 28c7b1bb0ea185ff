namespace GameHTTP
{
	/// <summary>
	/// How an error answer is shown: not at all, with an OK, or with a restart or a reload.
	/// </summary>
	public enum ErrorPopupType
	{
		None,
		Confirm,
		Restart,
		Reload
	}
}
