using FairyGUI;
using FairyGUI.Utils;

namespace FAQUI
{
	/// <summary>
	/// An FAQ topic's picture, with a page (pictureStatus) for each picture topic's id.
	/// </summary>
	public class FAQPictureContentNode : GComponent
	{
		public Controller pictureStatus;
		public GLoader picture;
		public const string URL = "ui://faq0uipkfaqpc";

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			pictureStatus = GetControllerAt(0);
			picture = (GLoader)GetChildAt(0);
		}
	}
}
