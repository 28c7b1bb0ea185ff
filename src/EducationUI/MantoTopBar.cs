using FairyGUI;

namespace EducationUI
{
	/// <summary>
	/// The bar under the ground in the item card's pick list, its second row (UsingCardNode).
	/// </summary>
	public class MantoTopBar : GComponent
	{
		public const string URL = "ui://i5c3g3lsmtbar0";
	}
}
