using FairyGUI;

namespace LoadingUI
{
	public class LoadingUIBinder
	{
		/// <summary>
		/// Run before any LoadingUI object is created, or objects come out as plain components and the
		/// typed casts fail.
		/// </summary>
		public static void BindAll()
		{
			UIObjectFactory.SetPackageItemExtension(RewardNode.URL, typeof(RewardNode));
		}
	}
}
