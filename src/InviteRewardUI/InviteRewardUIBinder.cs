using FairyGUI;

namespace InviteRewardUI
{
	public class InviteRewardUIBinder
	{
		/// <summary>
		/// Run before any InviteRewardUI object is created, or objects come out as plain components and the
		/// typed casts fail.
		/// </summary>
		public static void BindAll()
		{
			UIObjectFactory.SetPackageItemExtension(ObjectIconNode.URL, typeof(ObjectIconNode));
		}
	}
}
