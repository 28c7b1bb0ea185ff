/*
 * Registers TransitionInfoNode and CowboyInfoNode as the classes FairyGUI builds for their package
 * item URLs.
 */
namespace TransitionUI
{
	using FairyGUI;

	public class TransitionUIBinder
	{
		public static void BindAll()
		{
			UIObjectFactory.SetPackageItemExtension(TransitionInfoNode.URL, typeof(TransitionInfoNode));
			UIObjectFactory.SetPackageItemExtension(CowboyInfoNode.URL, typeof(CowboyInfoNode));
		}
	}
}
