using FairyGUI;
using FairyGUI.Utils;

namespace FAQUI
{
	/// <summary>
	/// The frame of an FAQ topic's picture.
	/// </summary>
	public class FAQPictureNode : GComponent
	{
		public FAQPictureContentNode pictureNode;
		public const string URL = "ui://faq0uipkfaqpn";

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			pictureNode = (FAQPictureContentNode)GetChildAt(0);
		}
	}
}
