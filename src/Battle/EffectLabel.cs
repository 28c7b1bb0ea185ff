using FairyGUI;

namespace Battle
{
	/// <summary>
	/// A text rising over a health bar: an effect's name (status "other") or health won ("hp").
	/// </summary>
	public class EffectLabel : GComponent
	{
		public Controller status;
		public GTextField otherLabel;
		public GTextField hpLabel;
		public const string URL = "ui://14mji3uqefctlb1";

		public static EffectLabel CreateInstance()
		{
			return (EffectLabel)UIPackage.CreateObject("Battle", "EffectLabel");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);
			status = GetControllerAt(0);
			otherLabel = (GTextField)GetChildAt(0);
			hpLabel = (GTextField)GetChildAt(1);
		}
	}
}
