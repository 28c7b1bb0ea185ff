using FairyGUI;

namespace CommonUI
{
	/// <summary>
	/// A row of stars, one list item a star.
	/// </summary>
	public class StarGradeNode : GComponent
	{
		public GList list;
		public const string URL = "ui://qplaitbvstrnd1";

		public static StarGradeNode CreateInstance()
		{
			return (StarGradeNode)UIPackage.CreateObject("CommonUI", "StarGradeNode");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);
			this.list = (GList)this.GetChildAt(0);
		}

		/// <summary>
		/// Shows one star a grade.
		/// </summary>
		public void reload(int grade)
		{
			list.numItems = grade;
		}
	}
}
