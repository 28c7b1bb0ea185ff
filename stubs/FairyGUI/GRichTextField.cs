// Stand-in for FairyGUI.GRichTextField: a text that may hold markup; it is kept as written.
namespace FairyGUI
{
	public class GRichTextField : GTextField
	{
	}
}
