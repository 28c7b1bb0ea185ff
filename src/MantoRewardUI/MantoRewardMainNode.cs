using FairyGUI;

namespace MantoRewardUI
{
	/// <summary>
	/// The mileage reward window's content: the frame with the list of rewards.
	/// </summary>
	public class MantoRewardMainNode : GComponent
	{
		public const string URL = "ui://m4rw0d01main";

		public MantoRewardListNode mainNode;

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);
			mainNode = (MantoRewardListNode)GetChild("mainNode");
		}
	}
}
