/*
 * Registers each FAQUI class for its package URL, so FairyGUI builds these types rather than plain
 * components and the typed casts in their ConstructFromXML hold.
 */
using FairyGUI;

namespace FAQUI
{
	public class FAQUIBinder
	{
		/// <summary>
		/// Run before any FAQUI object is created; objects made earlier stay untyped.
		/// </summary>
		public static void BindAll()
		{
			UIObjectFactory.SetPackageItemExtension(FAQMainNode.URL, typeof(FAQMainNode));
			UIObjectFactory.SetPackageItemExtension(FAQTipsLabel.URL, typeof(FAQTipsLabel));
			UIObjectFactory.SetPackageItemExtension(FAQHowBtn.URL, typeof(FAQHowBtn));
			UIObjectFactory.SetPackageItemExtension(FAQHowToMainNode.URL, typeof(FAQHowToMainNode));
			UIObjectFactory.SetPackageItemExtension(FAQHowToNode.URL, typeof(FAQHowToNode));
			UIObjectFactory.SetPackageItemExtension(FAQPictureNode.URL, typeof(FAQPictureNode));
			UIObjectFactory.SetPackageItemExtension(FAQPictureContentNode.URL, typeof(FAQPictureContentNode));
			UIObjectFactory.SetPackageItemExtension(FAQHowCellNode.URL, typeof(FAQHowCellNode));
		}
	}
}
