using FairyGUI;

namespace Battle
{
	/// <summary>
	/// A damage number over a health bar: the normal or the critical label, by isCrit ("NO", "YES").
	/// </summary>
	public class TipsLabel : GComponent
	{
		public Controller isCrit;
		public GTextField normalLabel;
		public GTextField critLabel;
		public const string URL = "ui://14mji3uqtipslb1";

		public static TipsLabel CreateInstance()
		{
			return (TipsLabel)UIPackage.CreateObject("Battle", "TipsLabel");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);
			isCrit = GetControllerAt(0);
			normalLabel = (GTextField)GetChildAt(0);
			critLabel = (GTextField)GetChildAt(1);
		}
	}
}
