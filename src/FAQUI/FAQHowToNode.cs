using FairyGUI;
using FairyGUI.Utils;

namespace FAQUI
{
	/// <summary>
	/// An FAQ topic: its title on the background, and its page (status): the list of entries
	/// (FAQHowCellNode) or the picture.
	/// </summary>
	public class FAQHowToNode : GComponent
	{
		public Controller status;
		public GLabel bg;
		public GList list;
		public FAQPictureNode pictureNode;
		public const string URL = "ui://faq0uipkfaqhn";

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			status = GetControllerAt(0);
			bg = (GLabel)GetChildAt(0);
			list = (GList)GetChildAt(1);
			pictureNode = (FAQPictureNode)GetChildAt(2);
		}
	}
}
