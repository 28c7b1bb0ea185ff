using FairyGUI;

namespace TestUI
{
	public class TestUIBinder
	{
		/// <summary>
		/// Run before any TestUI object is created, or objects come out as plain components and the
		/// typed casts fail.
		/// </summary>
		public static void BindAll()
		{
			UIObjectFactory.SetPackageItemExtension(TestMianNode.URL, typeof(TestMianNode));
		}
	}
}
