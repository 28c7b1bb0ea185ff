namespace CommonUI
{
	/// <summary>
	/// The ok answer of an alert.
	/// </summary>
	public delegate void AlertWindowOkEvent();
}
