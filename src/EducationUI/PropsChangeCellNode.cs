using FairyGUI;

namespace EducationUI
{
	/// <summary>
	/// The panel of a locked manto that previews what unlocking it changes. Its content is blank
	/// here: nothing in the slice says what it previews.
	/// </summary>
	public class PropsChangeCellNode : GComponent
	{
		public const string URL = "ui://i5c3g3lspchg0";

		public void Reload(MantoData mantoData)
		{
		}
	}
}
