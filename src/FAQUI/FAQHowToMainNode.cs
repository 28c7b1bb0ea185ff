/*
 * Links the FAQ topic window's body by child order: the first child is the topic view and the
 * second is the close button.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace FAQUI
{
	/// <summary>
	/// The FAQ topic window's body.
	/// </summary>
	public class FAQHowToMainNode : GComponent
	{
		public FAQHowToNode mainNode;
		public GButton closeButton;
		public const string URL = "ui://faq0uipkfaqhm";

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			mainNode = (FAQHowToNode)GetChildAt(0);
			closeButton = (GButton)GetChildAt(1);
		}
	}
}
