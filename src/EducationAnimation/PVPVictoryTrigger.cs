/*
 * A trigger whose constructor, Start, Stop and Update are all empty, so it reacts to nothing.
 */
namespace EducationAnimation
{
    public class PVPVictoryTrigger : Trigger
    {

        public PVPVictoryTrigger()
        {
        }

        public override void Start()
        {
        }

        public override void Stop()
        {
        }

        public override void Update(float dt)
        {
        }
    }
}
