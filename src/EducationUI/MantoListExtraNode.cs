using FairyGUI;

namespace EducationUI
{
	/// <summary>
	/// The ground above the manto list, its first row.
	/// </summary>
	public class MantoListExtraNode : GComponent
	{
		public const string URL = "ui://i5c3g3lsmxtra0";
	}
}
