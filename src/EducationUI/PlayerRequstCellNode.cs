/*
 * Shows one friend request row. Setting FriendData fills the avatar, name and localized level text
 * from the data.
 */
using CommonUI;
using FairyGUI;
using FairyGUI.Utils;

namespace EducationUI
{
	/// <summary>
	/// One player asking to be a friend: avatar, name and level.
	/// </summary>
	public class PlayerRequstCellNode : GComponent
	{
		public AvatarNode avatarNode;
		public GTextField nameLabel;
		public GTextField levelLabel;
		public const string URL = "ui://i5c3g3lsplrqc1";

		private FriendData _friendData;

		public FriendData FriendData
		{
			get { return _friendData; }
			set
			{
				_friendData = value;
				// The avatar string is converted to an int, with 0 passed as the default.
				avatarNode.Reload(value.userId, ObjectConvert.toInt(value.avatar, 0));
				nameLabel.text = value.userName;
				levelLabel.text = string.Format(Common.LocalizedStringForKey("LV.{0}"), value.userLevel);
			}
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			// Children are taken by position, so reordering them in the component breaks these
			// casts.
			avatarNode = (AvatarNode)GetChildAt(0);
			nameLabel = (GTextField)GetChildAt(1);
			levelLabel = (GTextField)GetChildAt(2);
		}
	}
}
