// Stand-in for FairyGUI.ObjectType: the kinds of plain objects UIObjectFactory.NewObject makes.
namespace FairyGUI
{
	public enum ObjectType
	{
		Image,
		Graph,
		Text,
		RichText,
		Loader,
		List,
		Component
	}
}
