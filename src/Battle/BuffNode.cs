using FairyGUI;

namespace Battle
{
	/// <summary>
	/// A buff's icon; buffStatus names the buff.
	/// </summary>
	public class BuffNode : GComponent
	{
		public Controller buffStatus;
		public const string URL = "ui://14mji3uqbuffnd1";

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);
			buffStatus = GetControllerAt(0);
		}
	}
}
