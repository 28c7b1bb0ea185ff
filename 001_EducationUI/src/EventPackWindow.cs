using FairyGUI;

/// <summary>
/// The event pack offer of that index (0: the starter pack), the EventPackUI package's
/// EventPackNode. The packs' products and their purchase belong to the shop, not in the build yet.
/// </summary>
public class EventPackWindow : PopupWindow<GComponent>
{
	public EventPackWindow(int index)
	{
		PackageName = "EventPackUI";
		ResourceName = "EventPackNode";
	}
}
