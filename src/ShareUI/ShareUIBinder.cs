using FairyGUI;

namespace ShareUI
{
	public class ShareUIBinder
	{
		/// <summary>
		/// Run before any ShareUI object is created, or objects come out as plain components and the
		/// typed casts fail.
		/// </summary>
		public static void BindAll()
		{
			UIObjectFactory.SetPackageItemExtension(MantoInfoCellNode.URL, typeof(MantoInfoCellNode));
			UIObjectFactory.SetPackageItemExtension(ShareNode.URL, typeof(ShareNode));
		}
	}
}
