using FairyGUI;
using GameLib.NotificationCenter;

namespace EducationAnimation
{
	/// <summary>
	/// On a tab change of the main screen the character leaves the scene; pageIndex is the number
	/// of pages moved, to the right when positive.
	/// </summary>
	public class TabChangeTrigger : Trigger
	{
		public int pageIndex;

		public StateMachine machine;

		public override void Start()
		{
			NotificationCenter.Default.Register(EducationUI.EducationNode.EducationTabChangeNotification, this, msg =>
			{
				Controller page = ((EducationUI.EducationNode)msg.Source).page;
				pageIndex = page.selectedIndex - page.previsousIndex;
				machine.Enter(AnimateState.StateTypeLeaveScene);
			});
		}

		public override void Stop()
		{
			NotificationCenter.Default.RemoveRegister(this);
		}
	}
}
