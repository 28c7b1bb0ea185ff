using FairyGUI;
using FairyGUI.Utils;

namespace FAQUI
{
	/// <summary>
	/// The FAQ's tips: the text over its shadow text.
	/// </summary>
	public class FAQTipsLabel : GComponent
	{
		public GTextField bgLabel;
		public GTextField titleLabel;
		public const string URL = "ui://faq0uipkfaqtl";

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			bgLabel = (GTextField)GetChildAt(0);
			titleLabel = (GTextField)GetChildAt(1);
		}
	}
}
