using Spine.Unity;

namespace EducationAnimation
{
	/// <summary>
	/// A state that plays a character's Spine animation (sa, shown in a graph of the character's
	/// button) and may move its machine to another state.
	/// </summary>
	public class AnimateState : State
	{
		public const int StateTypeNpcIdle = 1;

		public const int StateTypeNpcGuide = 2;

		public const int StateTypeLeaveScene = 3;

		public SkeletonAnimation sa;

		public StateMachine machine;
	}
}
