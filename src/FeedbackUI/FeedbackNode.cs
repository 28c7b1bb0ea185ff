using FairyGUI;
using FairyGUI.Utils;

namespace FeedbackUI
{
	/// <summary>
	/// The feedback panel: the app's version, the player's id and the community button.
	/// </summary>
	public class FeedbackNode : GComponent
	{
		public GTextField versionLabel;
		public GTextField idLabel;
		public GButton communityBtn;
		public const string URL = "ui://fdbk0uiafbnode";

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			versionLabel = (GTextField)GetChildAt(0);
			idLabel = (GTextField)GetChildAt(1);
			communityBtn = (GButton)GetChildAt(2);
		}
	}
}
