/*
 * Runs the ice-wall prop as a state machine advanced by update and by taps. When the affected hero
 * is AI-controlled, its AI is paused and the skill waits the configured duration. For a player, a
 * full-screen touch layer with a Spine effect is shown, and after the intro animations the player
 * must tap a configured number of times to break each of three ice stages. Each break animation's
 * length decides when the next stage appears.
 */
using UnityEngine;
using FairyGUI;
using DG.Tweening;
using Spine.Unity;

namespace Battle
{
    public class IceWallPropSkill : PropSkill
    {
        private GComponent _iceWallComponent;

        private SkeletonAnimation _effectSa;

        /// <summary>
        /// Set on reaching Over or, for AI targets, by stopPropSkill. isDone returns this flag
        /// instead of using the base shoot count.
        /// </summary>
        private bool _normalOver;

        private int _currentTapCount;

        private int _tapCount;

        /// <summary>
        /// Time spent in the current state. It is compared against _delay, which holds the state's
        /// one-shot animation length or, in None, the configured duration.
        /// </summary>
        private float _currentDelay;

        private float _delay;

        private IceWallPropSkillStatus _status;

        private IceWallPropSkillStatus status
        {
            get
            {
                return _status;
            }

            // Every assignment restarts the state timer and starts that state's animation.
            // One-shot states store the animation length as their delay. The looping Stay states
            // keep the old delay, which update ignores because Stay states only advance on taps.
            set
            {
                _status = value;

                _currentDelay = 0;
                if (_status == IceWallPropSkillStatus.None)
                {
                    _delay = _duration;
                }
                else if (_status == IceWallPropSkillStatus.Prepare)
                {
                    _delay = EffectSetAnimation("buff1", false);
                }
                else if (_status == IceWallPropSkillStatus.Guide)
                {
                    _delay = EffectSetAnimation("buff2", false);
                }
                else if (_status == IceWallPropSkillStatus.Stay1)
                {
                    EffectSetAnimation("ice1", true);
                }
                else if (_status == IceWallPropSkillStatus.Break1)
                {
                    _delay = EffectSetAnimation("buff3", false);
                }
                else if (_status == IceWallPropSkillStatus.Stay2)
                {
                    EffectSetAnimation("ice2", true);
                }
                else if (_status == IceWallPropSkillStatus.Break2)
                {
                    _delay = EffectSetAnimation("buff4", false);
                }
                else if (_status == IceWallPropSkillStatus.Stay3)
                {
                    EffectSetAnimation("ice3", true);
                }
                else if (_status == IceWallPropSkillStatus.Break3)
                {
                    _delay = EffectSetAnimation("buff5", false);
                }
                else if (_status == IceWallPropSkillStatus.Over)
                {
                    _normalOver = true;
                }
            }
        }

        /// <summary>
        /// 播放动画并返回时长
        /// </summary>
        /// <param name="name"></param>
        /// <param name="loop"></param>
        /// <returns></returns>
        private float EffectSetAnimation(string name, bool loop)
        {
            // Without an effect, as in the AI path or after removeEffectAnimation, the delay
            // becomes 0, so timed states advance on the next update.
            if (_effectSa == null)
            {
                return 0F;
            }
            return _effectSa.setAnimation(name, loop);
        }

        public override void startWithUnit(Unit unit)
        {
            base.startWithUnit(unit);
            Hero targetHero = _targetHero;
            // The AI path reads duration and never creates the effect. The player path reads
            // tapCount and builds the tap layer before entering Prepare, because the Prepare
            // setter needs _effectSa to get the buff1 length.
            if (targetHero.isAI)
            {
                _duration = DictionaryConvert.floatValue(_propData.config, "duration");
                targetHero.skillManager.updateAI(false);
                status = IceWallPropSkillStatus.None;
            }
            else
            {
                _tapCount = DictionaryConvert.intValue(_propData.config, "tapCount");
                createEffectAnimation();
                status = IceWallPropSkillStatus.Prepare;
            }
        }

        public override void update(float dt)
        {
            base.update(dt);
            // Only timed states are handled here. Each moves on once _currentDelay reaches _delay:
            // None and Break3 go to Over, Prepare to Guide, Guide to Stay1, Break1 to Stay2 and
            // Break2 to Stay3.
            if (_status == IceWallPropSkillStatus.None)
            {
                _currentDelay += dt;
                if (_currentDelay >= _delay)
                {
                    status = IceWallPropSkillStatus.Over;
                }
            }
            else if (_status == IceWallPropSkillStatus.Prepare)
            {
                _currentDelay += dt;
                if (_currentDelay >= _delay)
                {
                    status = IceWallPropSkillStatus.Guide;
                }
            }
            else if (_status == IceWallPropSkillStatus.Guide)
            {
                _currentDelay += dt;
                if (_currentDelay >= _delay)
                {
                    status = IceWallPropSkillStatus.Stay1;
                }
            }
            else if (_status == IceWallPropSkillStatus.Break1)
            {
                _currentDelay += dt;
                if (_currentDelay >= _delay)
                {
                    status = IceWallPropSkillStatus.Stay2;
                }
            }
            else if (_status == IceWallPropSkillStatus.Break2)
            {
                _currentDelay += dt;
                if (_currentDelay >= _delay)
                {
                    status = IceWallPropSkillStatus.Stay3;
                }
            }
            else if (_status == IceWallPropSkillStatus.Break3)
            {
                _currentDelay += dt;
                if (_currentDelay >= _delay)
                {
                    status = IceWallPropSkillStatus.Over;
                }
            }
        }

        public override void stop()
        {
            Hero targetHero = _targetHero;
            // For an AI target the AI is re-enabled, and after a normal finish the owning unit is
            // told to stop this prop type. The player path removes the tap layer. All of this runs
            // before base.stop, which clears _targetHero.
            if (targetHero.isAI)
            {
                targetHero.skillManager.updateAI(true);
                if(_normalOver)
                {
                    ((Hero)unit).stopPropSkill(_propData.type);
                }
            }
            else
            {
                removeEffectAnimation();
            }
            base.stop();
        }

        public override bool isDone()
        {
            return _normalOver;
        }

        public override void stopRound()
        {
            removeEffectAnimation();
            base.stopRound();
        }

        private void createEffectAnimation()
        {
            _iceWallComponent = UIObjectFactory.NewObject("component").asCom;
            battleNode.AddChild(_iceWallComponent);
            _iceWallComponent.MakeFullScreen();

            // The layer is opaque and touchable, so it catches clicks over the battle view and
            // routes them to singleTap.
            _iceWallComponent.onClick.Add(singleTap);
            _iceWallComponent.touchable = true;
            _iceWallComponent.opaque = true;
            _iceWallComponent.draggable = false;

            // The effect is laid out for 1500 by 2668 and scaled by the larger of the two
            // screen-to-layout ratios so it covers both axes. On a 1080 by 1920 screen the ratios
            // are 0.72 and about 0.7196, so the width branch scales by 0.72.
            _effectSa = SkeletonAnimation_Init.getSkeletonAnimationGGraph("eft_buff_105", 2);
            _iceWallComponent.AddChild(_effectSa.graph);

            const float width = 1500F;
            const float height = 2668F;

            float widthRate = GRoot.inst.width / width;
            float heightRate = GRoot.inst.height / height;

            if(widthRate > heightRate)
            {
                float rate = widthRate;
                _effectSa.graph.scale = rate * Vector2.one;
                _effectSa.graph.xy = new Vector2(0, GRoot.inst.height - height * (1 - rate) * 0.5F);
            }
            else
            {
                float rate = heightRate;
                _effectSa.graph.scale = rate * Vector2.one;
                _effectSa.graph.xy = new Vector2(width * (1 - rate) * 0.5F, GRoot.inst.height);
            }
           
        }

        private void removeEffectAnimation()
        {
            if (_iceWallComponent == null)
            {
                return;
            }
            FairyGUIChild.removeFromParent(_iceWallComponent);
            // Clearing the effect makes any later state change get a 0 delay instead of playing on
            // the removed effect.
            _effectSa = null;
        }

        private void singleTap(EventContext context)
        {
            // The comparisons rely on the enum's declared order. Taps count only from Guide up to,
            // but not including, Break3, so taps during None, Prepare, Break3 or Over do nothing,
            // while taps during Break1 or Break2 still count toward the next stage.
            if (_status < IceWallPropSkillStatus.Guide || _status >= IceWallPropSkillStatus.Break3)
            {
                return;
            }

            // A tap during the guide animation skips straight to the first looping ice state.
            if (_status == IceWallPropSkillStatus.Guide)
            {
                status = IceWallPropSkillStatus.Stay1;
            }

            // Each accepted tap is counted, spawns a one-off tap effect at the touch point and
            // shakes the battle node.
            _currentTapCount++;

            SkeletonAnimation tapSa = SkeletonAnimation_Init.getSkeletonAnimationGGraph("eft_buff_105", 2);
            battleNode.AddChild(tapSa.graph);
            tapSa.graph.position = battleNode.GlobalToLocal(context.inputEvent.position);
            tapSa.runRemoveActionByAnimation("tap");
            runShakeAction(battleNode);

            if (_currentTapCount < _tapCount)
            {
                return;
            }

            _currentTapCount = 0;
            // The next break after the current state is chosen. For example, with tapCount 3 the
            // third tap in Stay1 starts Break1. A tapCount of 0 or 1 breaks a stage on every tap.
            if (_status < IceWallPropSkillStatus.Break1)
            {
                status = IceWallPropSkillStatus.Break1;
            }
            else if (_status < IceWallPropSkillStatus.Break2)
            {
                status = IceWallPropSkillStatus.Break2;
            }
            else if (_status < IceWallPropSkillStatus.Break3)
            {
                status = IceWallPropSkillStatus.Break3;
            }
        }

        public override void stopPropSkill(PropType propType)
        {
            base.stopPropSkill(propType);
            // An AI target finishes when a stop request for this same prop type arrives.
            if(_targetHero.isAI && propType == _propData.type)
            {
                _normalOver = true;
            }
        }

        private void runShakeAction(GObject node)
        {
            string tag = "ShakeAction";

            // Stopping the previous tagged sequence and resetting the position keeps rapid taps
            // from stacking shakes or leaving the node offset.
            FairyGUIAction.stopActionByTag(node, tag);
            node.position = Vector3.zero;
            Sequence sequence = DOTween.Sequence();
            sequence.target = node;
            sequence.id = tag;

            const float intervalTime = 1 / 30F;

            // Each offset is applied as an x position followed by a 1/30 s wait, so the seven
            // offsets take about 0.23 s. The array ends at 0, which returns the node to its
            // origin.
            foreach (float offset in shakeFloat)
            {
                sequence.AppendCallback(() =>
                {
                    node.position = new Vector3(offset, 0);
                });
                sequence.AppendInterval(intervalTime);
            }
        }

        private static readonly float[] shakeFloat = new float[] { 0F, 17F, 0F, 15F, 0F, 10F, 0F };
        
    }
}
