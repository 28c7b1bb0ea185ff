using FairyGUI;

namespace DailyUI
{
	public class DailyUIBinder
	{
		/// <summary>
		/// Run before any DailyUI object is created, or objects come out as plain components and the
		/// typed casts fail.
		/// </summary>
		public static void BindAll()
		{
			UIObjectFactory.SetPackageItemExtension(DailyRwardsNode.URL, typeof(DailyRwardsNode));
		}
	}
}
