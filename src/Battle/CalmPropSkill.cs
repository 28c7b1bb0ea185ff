/*
 * Caps the target hero's damage level for the skill's lifetime and plays a Spine buff effect that
 * follows one of the hero's bones. startWithUnit applies the configured cap, hides the swing-node
 * backgrounds above it and creates the effect. update keeps the effect on the bone. When the
 * one-shot "buff1" finishes, the looping "buff2" takes over. stopRound removes only the effect,
 * while stop also restores the full cap and both backgrounds.
 */
using System;
using System.Collections.Generic;
using FairyGUI;
using Spine.Unity;

namespace Battle
{
    public class CalmPropSkill : PropSkill
    {
        private SkeletonAnimation _effectSa;

        public CalmPropSkill ()
        {

        }

        public override void initialize (Dictionary<String, System.Object> parameters)
        {
            base.initialize (parameters);
        }

        public override void startWithUnit (Unit unit)
        {
            base.startWithUnit (unit);
            Hero hero = _targetHero;
            // A missing "maxDamageLevel" key gives 0. For example, 2 hides only bgHigh, while 1 or
            // 0 hides both bgHigh and bgMid.
            int maxLevel = DictionaryConvert.intValue<string, object> (_propData.config, "maxDamageLevel", 0);
            hero.instanceData.maxDamageLevel = maxLevel;

            if(maxLevel < 3){
                hero.swingNode.bgHigh.visible = false;
            }

            if(maxLevel < 2){
                hero.swingNode.bgMid.visible = false;
            }
            AddEffect();
        }

        private void AddEffect ()
        {

            Hero hero = _targetHero;

            _effectSa = SkeletonAnimation_Init.getSkeletonAnimationGGraph ("eft_buff_102", 2f, null);
            hero.heroAnimeNode.AddChild (_effectSa.graph);
            _effectSa.graph.xy = hero.sa.getBonePosition (_effectSa.graph, "eft_newspaper");
            _effectSa.graph.scaleX = hero.scaleX;
            _effectSa.setAnimationForTrack (0, "buff1", false);
            // The handler can fire after DeleteEffect has cleared the field (for example, when
            // "buff3" completes), which is why EffectSaComplete checks for null first.
            _effectSa.state.Complete += (trackEntry) => EffectSaComplete (trackEntry);
        }

        public override void update(float dt) {
            base.update(dt);
            // Null once the round or skill has stopped, so repositioning ends with the effect.
            if(_effectSa != null){
                Hero hero = _targetHero;
                _effectSa.graph.xy = hero.sa.getBonePosition (_effectSa.graph, "eft_newspaper");
            }
        }

        private void EffectSaComplete (Spine.TrackEntry trackEntry)
        {
            if (_effectSa == null) {
                return;
            }
            switch (trackEntry.Animation.Name) {
                case "buff1":
                    _effectSa.setAnimationForTrack (0, "buff2", true);
                    break;
            }
        }

        private void DeleteEffect ()
        {
            if (_effectSa != null) {
                // The graph is handed to a removal action keyed on "buff3". Clearing the field
                // makes a repeated stopRound or stop call a no-op.
                _effectSa.runRemoveActionByAnimation ("buff3");
                _effectSa = null;
            }
        }

        public override void stopRound()
        {
            base.stopRound();
            DeleteEffect ();
        }

        public override void stop ()
        {
            Hero hero = _targetHero;
            // Both backgrounds are shown again whatever the cap was, since startWithUnit may have
            // hidden either one.
            hero.instanceData.maxDamageLevel = HeroData.MaxDamageLevel;

			hero.swingNode.bgHigh.visible = true;
			hero.swingNode.bgMid.visible = true;
            DeleteEffect ();
            base.stop ();
        }
    }
}
