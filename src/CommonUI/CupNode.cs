/*
 * Caches the component's first child as countLabel once FairyGUI builds it from XML;
 * CreateInstance makes one through the CommonUI package.
 */
using FairyGUI;

namespace CommonUI
{
	/// <summary>
	/// A cup icon with a count.
	/// </summary>
	public class CupNode : GComponent
	{
		public GTextField countLabel;
		public const string URL = "ui://qplaitbvcupnd1";

		public static CupNode CreateInstance()
		{
			return (CupNode)UIPackage.CreateObject("CommonUI", "CupNode");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);
			this.countLabel = (GTextField)this.GetChildAt(0);
		}
	}
}
