/*
 * Shows a rebound prop on the affected hero and sets reboundedDamage on that hero's opponent until
 * stop clears it. The Spine effect plays buff1 once and then loops buff2. Each reboundEnemy call
 * plays buff3 once, after which the completion handler returns to the buff2 loop.
 */
using System.Collections.Generic;
using FairyGUI;
using Spine;
using Spine.Unity;

namespace Battle
{
    public class ReboundPropSkill : PropSkill
    {
        private SkeletonAnimation _effectSa;

        public override void initialize(Dictionary<string, object> parameters)
        {
            base.initialize(parameters);
        }

        public override void startWithUnit(Unit unit)
        {
            base.startWithUnit(unit);
            Hero targetHero = _targetHero;
            targetHero.enemyHero.instanceData.reboundedDamage = true;
            AddEffect();
        }

        private void AddEffect()
        {
            Hero targetHero = _targetHero;
            _effectSa = SkeletonAnimation_Init.getSkeletonAnimationGGraph("eft_buff_103", 2);
            targetHero.heroAnimeNode.AddChild(_effectSa.graph);
            _effectSa.graph.xy = targetHero.sa.getBonePosition(_effectSa.graph, "root");
            _effectSa.graph.scaleX = targetHero.scaleX;
            _effectSa.setAnimationForTrack(0, "buff1", false);
            // DeleteEffect does not remove this handler, so EffectSaComplete checks for a null
            // effect first.
            _effectSa.state.Complete += (trackEntry) =>
            {
                EffectSaComplete(trackEntry);
            };
        }

        private void DeleteEffect()
        {
            if (_effectSa != null)
            {
                FairyGUIChild.removeFromParent(_effectSa.graph);
                _effectSa = null;
            }
        }

        private void EffectSaComplete(TrackEntry trackEntry)
        {
            if (_effectSa == null)
            {
                return;
            }

            switch (trackEntry.Animation.Name)
            {
                case "buff1":
                case "buff3":
                    _effectSa.setAnimationForTrack(0, "buff2", true);
                    break;
            }
        }

        public override void reboundEnemy()
        {
            base.reboundEnemy();

            // After stopRound or stop has removed the effect, rebounds no longer play the
            // animation.
            if (_effectSa != null)
            {
                _effectSa.setAnimationForTrack(0, "buff3", false);
            }
        }

        public override void stopRound()
        {
            base.stopRound();
            DeleteEffect();
        }

        public override void stop()
        {
            Hero targetHero = _targetHero;
            // The flag is cleared and the effect removed before base.stop clears _targetHero.
            targetHero.enemyHero.instanceData.reboundedDamage = false;
            DeleteEffect();
            base.stop();
        }
    }
}
