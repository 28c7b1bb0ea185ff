namespace EducationUI
{
	/// <summary>
	/// The steps of a manto cell's unlock animation, in order.
	/// </summary>
	public enum MantoAniStatus
	{
		None,
		UnlockClick,
		UnlockClickEnd,
		UnlockReload,
		UnlockReloadEnd
	}
}
