using FairyGUI;

namespace EducationUI
{
	/// <summary>
	/// An order's complete button; its status page tells whether the player holds what it asks.
	/// </summary>
	public class TradeConfirmButton : GButton
	{
		public const string URL = "ui://i5c3g3lstrdcf0";

		public Controller status;

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);
			status = GetController("status");
		}
	}
}
