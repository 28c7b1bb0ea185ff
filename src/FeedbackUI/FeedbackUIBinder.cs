/*
 * Registers FeedbackNode for its URL, so the feedback panel builds typed.
 */
using FairyGUI;

namespace FeedbackUI
{
	public class FeedbackUIBinder
	{
		public static void BindAll()
		{
			UIObjectFactory.SetPackageItemExtension(FeedbackNode.URL, typeof(FeedbackNode));
		}
	}
}
