using FairyGUI;

namespace CommonUI
{
	/// <summary>
	/// A row of stars, one list item a star.
	/// </summary>
	public class StarNode : GComponent
	{
		public GList list;
		public const string URL = "ui://qplaitbvstrnd1";

		public static StarNode CreateInstance()
		{
			return (StarNode)UIPackage.CreateObject("CommonUI", "StarNode");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);
			this.list = (GList)this.GetChildAt(0);
		}
	}
}
