// Stand-in for FairyGUI.IFilter: a filter an object is drawn through.
namespace FairyGUI
{
	public interface IFilter
	{
	}
}
