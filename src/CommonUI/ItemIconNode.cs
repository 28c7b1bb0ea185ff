/*
 * Caches the component's first child, a loader, as icon once it is built from XML, so callers can
 * set its url.
 */
using FairyGUI;

namespace CommonUI
{
	/// <summary>
	/// An item's icon.
	/// </summary>
	public class ItemIconNode : GComponent
	{
		public GLoader icon;
		public const string URL = "ui://qplaitbvitmicn1";

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);
			this.icon = (GLoader)this.GetChildAt(0);
		}
	}
}
