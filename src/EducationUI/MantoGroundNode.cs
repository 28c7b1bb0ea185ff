using FairyGUI;

namespace EducationUI
{
	/// <summary>
	/// The ground over the shafts in the item card's pick list, its first row (UsingCardNode).
	/// </summary>
	public class MantoGroundNode : GComponent
	{
		public const string URL = "ui://i5c3g3lsmgrnd0";
	}
}
