/*
 * Registers a handler that does nothing for UserDataHandler.DataReload in Start, and removes every
 * registration this object holds in Stop; Update is empty.
 */
using GameLib.NotificationCenter;

namespace EducationAnimation
{
    public class LevelUpTrigger : Trigger
    {
        public override void Start()
        {
            NotificationCenter.Default.Register(UserDataHandler.DataReload, this, msg =>
            {
            });
        }

        public override void Stop()
        {
            NotificationCenter.Default.RemoveRegister(this);
        }

        public override void Update(float dt)
        {
        }
    }
}
