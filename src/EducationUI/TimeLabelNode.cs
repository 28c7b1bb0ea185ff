/*
 * Wraps the text field that countdowns write into; callers set titleLabel's text themselves, and
 * the node formats nothing.
 */
using FairyGUI;

namespace EducationUI
{
	/// <summary>
	/// A countdown's text.
	/// </summary>
	public class TimeLabelNode : GComponent
	{
		public const string URL = "ui://i5c3g3lstmlb0";

		public GTextField titleLabel;

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);
			titleLabel = (GTextField)GetChild("titleLabel");
		}
	}
}
