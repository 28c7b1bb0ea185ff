using FairyGUI;
using FairyGUI.Utils;

namespace FAQUI
{
	/// <summary>
	/// One entry of an FAQ topic: the question and its answer.
	/// </summary>
	public class FAQHowCellNode : GComponent
	{
		public GTextField titleLabel;
		public GTextField contentLabel;
		public const string URL = "ui://faq0uipkfaqhc";

		public void Reload(SubclassListConfig config)
		{
			titleLabel.text = Common.LocalizedStringForKey(config.Title);
			contentLabel.text = Common.LocalizedStringForKey(config.Content);
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			titleLabel = (GTextField)GetChildAt(0);
			contentLabel = (GTextField)GetChildAt(1);
		}
	}
}
