using FairyGUI;

namespace Battle
{
	/// <summary>
	/// A hero skill's button: its icon, the cooldown mask over it, and the text of an empty slot.
	/// </summary>
	public class HeroSkillBtn : GButton
	{
		public GProgressBar skillMaskBarNode;
		public GLoader skillIcon;
		public GTextField noneLabel;
		public const string URL = "ui://14mji3uqhskbtn1";

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);
			skillMaskBarNode = (GProgressBar)GetChildAt(0);
			skillIcon = (GLoader)GetChildAt(1);
			noneLabel = (GTextField)GetChildAt(2);
		}
	}
}
