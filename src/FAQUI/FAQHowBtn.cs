using FairyGUI;

namespace FAQUI
{
	/// <summary>
	/// One FAQ topic of the list: its title; it keeps the topic it shows.
	/// </summary>
	public class FAQHowBtn : GButton
	{
		public const string URL = "ui://faq0uipkfaqhb";

		public SuperclassConfig SuperclassConfig { get; private set; }

		public void Reload(SuperclassConfig config)
		{
			SuperclassConfig = config;
			title = Common.LocalizedStringForKey(config.Title);
		}
	}
}
