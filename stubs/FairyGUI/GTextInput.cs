// Stand-in for FairyGUI.GTextInput: an editable text; the host or a test sets its text.
namespace FairyGUI
{
	public class GTextInput : GTextField
	{
		public bool editable = true;
		public EventListener onChanged;
		public EventListener onSubmit;

		public GTextInput()
		{
			onChanged = new EventListener(this, "onChanged");
			onSubmit = new EventListener(this, "onSubmit");
		}
	}
}
