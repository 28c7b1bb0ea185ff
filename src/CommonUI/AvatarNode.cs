using FairyGUI;

namespace CommonUI
{
	/// <summary>
	/// A player's avatar picture.
	/// </summary>
	public class AvatarNode : GComponent
	{
		public GLoader avatarIcon;
		public const string URL = "ui://qplaitbvavtnd1";

		/// <summary>
		/// Shows the picture of the avatar id the player chose: avatar 2 is Avatar2.png.
		/// </summary>
		public void Reload(int userId, int avatar)
		{
			avatarIcon.url = SingletonData<FileUtils>.Instance.GetFullPath(string.Format("Avatar{0}.png", avatar));
		}

		public void Reload(PlayerData player)
		{
			Reload(player.userId, ObjectConvert.toInt(player.avatar, 0));
		}

		public static AvatarNode CreateInstance()
		{
			return (AvatarNode)UIPackage.CreateObject("CommonUI", "AvatarNode");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);
			this.avatarIcon = (GLoader)this.GetChildAt(0);
		}
	}
}
