
/*
 * An animation state that, on entry and only when a skeleton is set, loops "hold1" on track 0. It
 * accepts any next state, does nothing per frame, and always passes false as disposed to the base
 * exit.
 */
namespace EducationAnimation
{
    public class NpcGuideState : AnimateState
    {
        public object data;

        public NpcGuideState()
        {
        }

        public override bool IsValidNextState(State nextState)
        {
            return true;
        }


        public override void DidEnter(State previousState)
        {
            // 调用基础方法
            base.DidEnter(previousState);

            if (sa == null)
            {
                return;
            }

            sa.setAnimationForTrack(0, "hold1", true, 0f);
        }

        public override void Update(float dt)
        {

        }

        public override void WillExit(State nextState, bool disposed)
        {
            base.WillExit(nextState, false);
        }
    }
}
