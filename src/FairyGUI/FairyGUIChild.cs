namespace FairyGUI
{
	/// <summary>
	/// Tree helpers for any UI object.
	/// </summary>
	public static class FairyGUIChild
	{
		public static T removeFromParent<T>(this T target) where T : GObject
		{
			target.RemoveFromParent();
			return target;
		}
	}
}
