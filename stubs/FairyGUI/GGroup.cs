// Stand-in for FairyGUI.GGroup: a named group of siblings in the editor; it holds nothing here.
namespace FairyGUI
{
	public class GGroup : GObject
	{
	}
}
