using FairyGUI;
using FairyGUI.Utils;

namespace EducationUI
{
	/// <summary>
	/// The friend requests: a list of PlayerRequstCellNode and the button that accepts them.
	/// </summary>
	public class FriendRequestNode : GComponent
	{
		public GList friendList;
		public GButton acceptBtn;
		public const string URL = "ui://i5c3g3lsfrqnd1";

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			friendList = (GList)GetChildAt(0);
			acceptBtn = (GButton)GetChildAt(1);
		}
	}
}
