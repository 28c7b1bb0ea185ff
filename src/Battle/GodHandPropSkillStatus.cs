/*
 * Listed stages of the GodHand prop skill, with None first and Over last.
 */
namespace Battle
{
    internal enum GodHandPropSkillStatus
    {
        None,
        Prepare,
        Stay,
        Attack,
        Over
    }
}
