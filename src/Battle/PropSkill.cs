/*
 * Base for prop-driven skills. It reads the prop data at initialize, picks the affected hero at
 * start, and shows and removes that hero's prop icon. By default it finishes after a configured
 * number of counted shots.
 */
using System.Collections.Generic;
using FairyGUI;

namespace Battle
{
    public class PropSkill : SkillInterval
    {
        protected BattlePropData _propData;

        private int _currentShootCount;

        protected Hero _targetHero;

        public PropSkill()
            : base()
        {

        }

        public override void initialize(Dictionary<string, object> parameters)
        {
            base.initialize(parameters);
            // parameters must contain a BattlePropData under propData, otherwise the indexer or
            // the cast throws.
            _propData = (BattlePropData)parameters["propData"];
        }

        public override void startWithUnit(Unit unit)
        {
            base.startWithUnit(unit);
            Hero hero = (Hero)this.unit;
            // Any effect target other than Self means the enemy hero.
            _targetHero = _propData.effectTarget == HeroType.Self ? hero : hero.enemyHero;

            _targetHero.heroNode.addPropIcon(_propData);
        }

        public override void stop()
        {
            _targetHero.heroNode.removePropIcon(_propData);
            // Subclasses that still need _targetHero must use it before calling base.stop.
            _targetHero = null;
            base.stop();
        }

        public override void statShootCount(bool byEnemy)
        {
            base.statShootCount(byEnemy);
            // A shot counts only when its side matches statShootTarget. isDone then holds once
            // shootCount is reached: after the second matching shot when shootCount is 2, and at
            // once when it is 0.
            if((byEnemy && _propData.statShootTarget == HeroType.Enemy) ||
                (!byEnemy && _propData.statShootTarget == HeroType.Self))
            {
                _currentShootCount++;
            }
        }

        public override bool isDone()
        {
            return _currentShootCount >= _propData.shootCount;
        }

        public override void resetElapsed(Dictionary<string, object> parameters)
        {
            base.resetElapsed(parameters);
            _currentShootCount = 0;
        }
    }
}
