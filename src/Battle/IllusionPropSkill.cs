/*
 * Applies a dizzy prop to the affected hero for as long as the base shoot-count rule keeps it
 * running. A player target has startMoveBar called on its swing node with the configured speed
 * rate. An AI target gets the configured weight rate on its mid and high damage data. Both get the
 * Dizzy option, the Dizzy track and a looping effect, and stop undoes all of these.
 */
using System.Collections.Generic;
using UnityEngine;
using FairyGUI;
using Spine.Unity;

namespace Battle
{
    public class IllusionPropSkill : PropSkill
    {
        private float _speedRate;

        private float _weightRate;

        private SkeletonAnimation _effectSa;

        public override void initialize(Dictionary<string, object> parameters)
        {
            base.initialize(parameters);
            _speedRate = DictionaryConvert.floatValue(_propData.config, "speedRate");
            _weightRate = DictionaryConvert.floatValue(_propData.config, "weightRate");
        }

        public override void startWithUnit(Unit unit)
        {
            base.startWithUnit(unit);
            Hero targetHero = _targetHero;

            if (!targetHero.isAI)
            {
                targetHero.swingNode.startMoveBar(_speedRate);
            }
            else
            {
                targetHero.instanceData.damageDataMid.weightRate = _weightRate;
                targetHero.instanceData.damageDataHigh.weightRate = _weightRate;
            }
            targetHero.instanceData.AddOption(HeroStatusOption.Dizzy);
            targetHero.track = "Dizzy";

            AddEffect();
        }

        private void AddEffect()
        {
            Hero targetHero = _targetHero;
            _effectSa = SkeletonAnimation_Init.getSkeletonAnimationGGraph("eft_buff_101", 2);
            targetHero.heroAnimeNode.AddChild(_effectSa.graph);
            // The effect is placed at the hero's eft_yun bone and copies the hero's horizontal
            // scale.
            _effectSa.graph.xy = targetHero.sa.getBonePosition(_effectSa.graph, "eft_yun");
            _effectSa.graph.scaleX = targetHero.scaleX;
            _effectSa.setAnimationForTrack(0, "buff1", true);
        }

        private void DeleteEffect()
        {
            if (_effectSa != null)
            {
                FairyGUIChild.removeFromParent(_effectSa.graph);
                _effectSa = null;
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
            if (!targetHero.isAI)
            {
                targetHero.swingNode.stopMoveBar();
            }
            else
            {
                // Weight rates are reset to 1, not to whatever value was held before the skill
                // started.
                targetHero.instanceData.damageDataMid.weightRate = 1;
                targetHero.instanceData.damageDataHigh.weightRate = 1;
            }
            targetHero.instanceData.RemoveOption(HeroStatusOption.Dizzy);
            // A dead hero keeps its current track. Otherwise the idle track depends on whether
            // DrawGun is set.
            if (targetHero.instanceData.status != HeroStatus.Death)
            {
                if (targetHero.instanceData.CheckStatusOption(HeroStatusOption.DrawGun))
                {
                    targetHero.track = "AttackHold";
                }
                else
                {
                    targetHero.track = "Hold";
                }
            }
            DeleteEffect();
            // base.stop runs last because it clears _targetHero.
            base.stop();
        }
    }
}
