/*
 * Represents one buff icon whose mask graph is tweened to the node's full size over the buff's
 * duration. It also carries a pause flag that HeroNode reads before hiding it. StopAni and
 * RestoreAni pause and resume that single tween.
 */
using DG.Tweening;
using FairyGUI;
using FairyGUI.Utils;

namespace Battle
{
    public class BuffAniNode : GComponent
    {
        public int skillId;
        public bool pause;
        public BuffNode buffNode;
        public GGraph mask;
        public Transition animation;
        public const string URL = "ui://14mji3uqwlk142";

        private Sequence _sequence;
        public BuffAniNode()
        {

        }

        public void PlayAni(float duration)
        {
            // A zero duration leaves the mask as it is and starts no tween.
            if (duration == 0)
                return;
            // Any earlier tween on the mask is killed first, so two resizes never run at once.
            if (_sequence != null)
            {
                if (_sequence.IsActive())
                {
                    _sequence.Pause();
                    _sequence.Kill(false);
                }
                _sequence = null;
            }
            _sequence = FairyGUIAction.CreateSequence(mask);
            // HeroNode.addBuff sets the mask height to 0 beforehand, so this grows the mask from
            // empty to the node's size.
            _sequence.Append(mask.DoTweenResize(this.size, duration, true));
        }

        public void StopAni()
        {
            if (_sequence == null)
                return;
            if (_sequence.IsPlaying())
            {
                _sequence.Pause();
            }
            pause = true;
        }
        public void RestoreAni()
        {
            if (_sequence == null)
                return;
            if (_sequence.IsActive())
            {
                _sequence.Play();
            }
            pause = false;
        }
        public static BuffAniNode CreateInstance()
        {
            return (BuffAniNode)UIPackage.CreateObject("Battle", "BuffAniNode");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            this.buffNode = (BuffNode)this.GetChildAt(0);
            this.mask = (GGraph)this.GetChildAt(1);
            this.animation = this.GetTransitionAt(0);
        }
    }
}
