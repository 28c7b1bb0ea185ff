// Stand-in for FairyGUI.GTextField: a text with its colour and size; nothing is drawn.
using UnityEngine;

namespace FairyGUI
{
	public class GTextField : GObject
	{
		string _text = string.Empty;

		public Color color = Color.black;
		public int fontSize = 24;

		/// <summary>A copy of the format; assigning one applies its size.</summary>
		public TextFormat textFormat
		{
			get { return new TextFormat { size = fontSize }; }
			set { fontSize = value.size; }
		}

		public override string text
		{
			get { return _text; }
			set { _text = value ?? string.Empty; }
		}
	}
}
