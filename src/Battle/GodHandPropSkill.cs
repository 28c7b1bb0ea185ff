/*
 * Raises the hero's godHandDamgeRate from config and drives a Spine effect through the states
 * Prepare, Stay, Attack and Over. Every transition goes through the status setter, which resets
 * the timer, plays that state's animation and stores setAnimation's returned value in _delay. The
 * setter also hides the hero sprite while in Attack. update moves the timed states, Prepare and
 * Attack, to Stay once the elapsed time reaches _delay. A shot at the hero's max damage level
 * enters Attack. Stay moves to Over when the base skill reports done, and that sets the flag this
 * class's isDone returns. stop restores the rate and visibility and removes the effect.
 */
using FairyGUI;
using Spine.Unity;

namespace Battle
{
    public class GodHandPropSkill : PropSkill
    {
        private SkeletonAnimation _effectSa;
        /// <summary>
        /// Time accumulated since the last status change, compared against _delay.
        /// </summary>
        private float _currentDelay = 0f;
        private float _delay = 0f;
        private float _damageRate;
        /// <summary>
        /// Set only on entering Over; until then isDone reports false.
        /// </summary>
        private bool _normalOver = false;

        private GodHandPropSkillStatus _status;
        private GodHandPropSkillStatus status {
            get { return _status; }
            set {
                // Assigning the current status does nothing. A second max-level shot during Attack
                // therefore neither restarts "buff3" nor resets the timer.
                if (_status != value) {
                    GodHandPropSkillStatus oldValue = _status;
                    // Leaving Attack shows the hero sprite again, since entering Attack hid it.
                    if (oldValue == GodHandPropSkillStatus.Attack) {
                        _targetHero.sa.graph.visible = true;
                    }
                    _status = value;
                    _currentDelay = 0f;
                    
                    if (_status == GodHandPropSkillStatus.Prepare) {
                        _delay = EffectSetAnimation ("buff1", false);
                    } else if (_status == GodHandPropSkillStatus.Stay) {
                        // Stay loops and is not timed, so its return value is not kept.
                        EffectSetAnimation ("buff2", true);
                    } else if (_status == GodHandPropSkillStatus.Attack) {
                        _delay = EffectSetAnimation ("buff3", false);
                        _targetHero.sa.graph.visible = false;
                    } else if (_status == GodHandPropSkillStatus.Over) {
                        _normalOver = true;
                        _targetHero.sa.graph.visible = true;
                    }
                }
            }
        }

        private float EffectSetAnimation (string name, bool loop)
        {
            // With no effect, the value is 0, so a timed state ends on the next update because
            // elapsed time ≥ 0.
            if (_effectSa == null) {
                return 0f;
            }
            return _effectSa.setAnimation (name, loop);
        }

        public override void startWithUnit (Unit unit)
        {
            base.startWithUnit (unit);
            Hero hero = _targetHero;
            // A missing "damageRate" key gives 1.
            hero.instanceData.godHandDamgeRate = DictionaryConvert.floatValue<string, object> (_propData.config, "damageRate", 1);
            createEffectAnimation ();
            status = GodHandPropSkillStatus.Prepare;
        }

        public override void update (float dt)
        {
            base.update (dt);
            // For example, if _delay is 1.0 and dt is 0.016, Prepare turns into Stay after about
            // 63 updates.
            if (_status == GodHandPropSkillStatus.Prepare) {
                _currentDelay += dt;
                if (_currentDelay >= _delay) {
                    status = GodHandPropSkillStatus.Stay;
                }
            }
            else if (_status == GodHandPropSkillStatus.Stay) {
                // This calls base.isDone rather than the override, which only returns _normalOver
                // and would never become true here.
                if (base.isDone()) {
                    status = GodHandPropSkillStatus.Over;
                }
            }
            else if (_status == GodHandPropSkillStatus.Attack) {
                _currentDelay += dt;
                if (_currentDelay >= _delay) {
                    status = GodHandPropSkillStatus.Stay;
                }
            }
        }

        public override void stop ()
        {
            Hero hero = _targetHero;
            hero.instanceData.godHandDamgeRate = 1;
            // A stop during Attack would otherwise leave the hero hidden.
            hero.sa.graph.visible = true;
            removeEffectAnimation ();
            base.stop ();
        }

        public override bool isDone ()
        {
            return _normalOver;
        }

        public override void shoot (bool byRecord, int damage, int level)
        {
            base.shoot (byRecord, damage, level);
            // Once stopRound has removed the effect, shots no longer trigger Attack.
            if (_effectSa == null) {
                return;
            }
            Hero hero = _targetHero;
            if (hero.instanceData.IsMaxDamageLevel (level)) {
                status = GodHandPropSkillStatus.Attack;
            }
        }

        /// <summary>
        /// Status is left unchanged. Later transitions play nothing, because EffectSetAnimation
        /// returns 0 without an effect.
        /// </summary>
        public override void stopRound ()
        {
            removeEffectAnimation ();
            base.stopRound ();
        }

        private void createEffectAnimation ()
        {
            Hero hero = _targetHero;
            _effectSa = SkeletonAnimation_Init.getSkeletonAnimationGGraph ("eft_buff_104", 2f, null);
            hero.heroAnimeNode.AddChild (_effectSa.graph);
            _effectSa.graph.xy = hero.sa.graph.position;
            _effectSa.graph.scaleX = hero.scaleX;
        }

        private void removeEffectAnimation ()
        {
            if (_effectSa != null) {
                _effectSa.graph.removeFromParent ();
                _effectSa = null;
            }
        }

        private void updateEffectAnimation ()
        {
            Hero hero = _targetHero;
            _effectSa.graph.xy = hero.sa.graph.position;
        }
    }
}
