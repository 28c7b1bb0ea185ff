// Stand-in for FairyGUI.TextFormat: a text's format; only its size is kept.
namespace FairyGUI
{
	public class TextFormat
	{
		public int size;
	}
}
