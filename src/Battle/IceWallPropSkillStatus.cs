/*
 * IceWall prop skill stages: Prepare and Guide, three Stay/Break pairs, then Over.
 */
namespace Battle
{
    internal enum IceWallPropSkillStatus
    {
        None,
        Prepare,
        Guide,
        Stay1,
        Break1,
        Stay2,
        Break2,
        Stay3,
        Break3,
        Over
    }
}
