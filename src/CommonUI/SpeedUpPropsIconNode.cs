using FairyGUI;
using FairyGUI.Utils;

namespace CommonUI
{
	/// <summary>
	/// The icon of a speed-up prop, drawn from its object config.
	/// </summary>
	public class SpeedUpPropsIconNode : GLabel
	{
		public GLoader icon;
		public const string URL = "ui://qplaitbvspic1";

		public ObjectData Config
		{
			set { icon.url = value.Url; }
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			icon = (GLoader)GetChildAt(0);
		}
	}
}
