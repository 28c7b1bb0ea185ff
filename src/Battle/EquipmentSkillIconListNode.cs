using FairyGUI;

namespace Battle
{
	/// <summary>
	/// The row of skill icons over a hero.
	/// </summary>
	public class EquipmentSkillIconListNode : GComponent
	{
		public const string URL = "ui://14mji3uqesilnd1";
	}
}
