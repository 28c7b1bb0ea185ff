/*
 * Once FairyGUI builds this component from XML, its loader, star row and level text are cached by
 * child index for callers to fill.
 */
using FairyGUI;

namespace CommonUI
{
	/// <summary>
	/// A foreman's head with its stars.
	/// </summary>
	public class ForemanAvatarNode : GComponent
	{
		public GLoader avatarIcon;
		public StarGradeNode starNode;
		public GTextField levelNode;
		public const string URL = "ui://qplaitbvfmavnd1";

		public static ForemanAvatarNode CreateInstance()
		{
			return (ForemanAvatarNode)UIPackage.CreateObject("CommonUI", "ForemanAvatarNode");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);
			this.avatarIcon = (GLoader)this.GetChildAt(0);
			// This cast succeeds only if StarGradeNode was registered before this node was
			// created.
			this.starNode = (StarGradeNode)this.GetChildAt(1);
			this.levelNode = (GTextField)this.GetChildAt(2);
		}
	}
}
