using System.Collections.Generic;
using FairyGUI;
using GameLib.NotificationCenter;

namespace EducationUI
{
	/// <summary>
	/// The side entry of the bag: a click is posted (the bag's window is not in the slice), and its
	/// red point shows while new decorations wait in it.
	/// </summary>
	public class BagBtn : GButton, IEntryButton
	{
		public const string URL = "ui://i5c3g3lsp9a2o";

		public BagBtn()
		{
			onClick.Add(() => NotificationCenter.Default.Post("BagClickNotification"));
		}

		public void Reload(EntryComboBox comboBox)
		{
			GetChild("redPoint").visible = comboBox.redPointFlags["bag"] = !ObjectConvert.isNull(Common.ObjectFromUserDefaults("newDecorationList") as List<object>);
		}
	}
}
