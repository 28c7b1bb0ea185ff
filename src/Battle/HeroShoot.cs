/*
 * Runs the hero's shooting as an interval skill that never reports done. The shoot cooldown counts
 * down only while the battle node is in a round, shots are forwarded to the hero, and stopRound
 * resets the cooldown to zero.
 */
namespace Battle
{
	public class HeroShoot : SkillInterval
	{
        override public void update(float dt)
        {
            base.update(dt);
            if (battleNode.inRound)
            {
                Hero hero = (Hero)unit;
                hero.instanceData.currentShootCooldown -= dt;

            }
        }

        override public bool isDone()
        {
            return false;
        }

        override public void shoot(bool byRecord, int damage, int level)
        {
            Hero hero = (Hero)unit;
            hero.triggerShoot(byRecord, damage, level);
        }

        override public void stopRound()
        {
            base.stopRound();
            Hero hero = (Hero)unit;
            hero.instanceData.currentShootCooldown = 0;
        }
	}
}
