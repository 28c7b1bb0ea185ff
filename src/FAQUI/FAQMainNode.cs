using FairyGUI;
using FairyGUI.Utils;

namespace FAQUI
{
	/// <summary>
	/// The FAQ window's body: the tips at the top and the list of topics (FAQHowBtn).
	/// </summary>
	public class FAQMainNode : GComponent
	{
		public FAQTipsLabel tipsLabel;
		public GList list;
		public GButton closeButton;
		public const string URL = "ui://faq0uipkfaqmn";

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			tipsLabel = (FAQTipsLabel)GetChildAt(0);
			list = (GList)GetChildAt(1);
			closeButton = (GButton)GetChildAt(2);
		}
	}
}
