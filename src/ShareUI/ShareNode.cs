using FairyGUI;
using FairyGUI.Utils;

namespace ShareUI
{
	/// <summary>
	/// The share poster: the page names the poster shown (cowboy, with the foreman's head, or
	/// manto); the close button closes the window.
	/// </summary>
	public class ShareNode : GComponent
	{
		public Controller status;
		public GButton closeButton;
		public GLabel cowboyPosterNode;
		public GLabel mantoPosterNode;
		public const string URL = "ui://1n3opahkshnode";

		private ShareCloseWindowEvent _closeWindowEvent;

		public void reload(ForemanConfig config, string page, ShareCloseWindowEvent closeWindowEvent)
		{
			_closeWindowEvent = closeWindowEvent;
			status.selectedPage = page;
			if (config != null)
			{
				cowboyPosterNode.icon = config.HeadUrl;
			}
		}

		private void CloseButtonEvent()
		{
			if (_closeWindowEvent != null)
			{
				_closeWindowEvent();
			}
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			status = GetControllerAt(0);
			closeButton = (GButton)GetChildAt(0);
			cowboyPosterNode = (GLabel)GetChildAt(1);
			mantoPosterNode = (GLabel)GetChildAt(2);
			closeButton.onClick.Add(CloseButtonEvent);
		}
	}
}
