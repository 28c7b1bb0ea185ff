using FairyGUI;
using FairyGUI.Utils;

namespace EducationUI
{
	/// <summary>
	/// The guide character on the main screen: its Spine animation in graph, and the speech bubble
	/// that showPopup and hidePopup bring in and out.
	/// </summary>
	public class NpcButton : GButton
	{
		public GGraph graph;
		public GComponent sayPopUpsNode;
		public Transition showPopup;
		public Transition hidePopup;

		public const string URL = "ui://i5c3g3lsnpcb0";

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			graph = (GGraph)GetChild("graph");
			sayPopUpsNode = (GComponent)GetChild("sayPopUpsNode");
			showPopup = GetTransition("showPopup");
			hidePopup = GetTransition("hidePopup");
		}
	}
}
