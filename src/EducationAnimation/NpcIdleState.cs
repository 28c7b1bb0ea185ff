/*
 * Drives an NPC button's idle behaviour: two looping animations alternate, a reply bubble shows
 * when the NPC is clicked, and an info bubble shows after every 60 of accumulated idle frame time.
 * The private status property acts as the switch: setting a new value resets the elapsed time and
 * runs that status's entry method, which sets how long the status lasts. Update adds the frame
 * time and changes status when that duration is reached. DidEnter hooks the click, and WillExit
 * unhooks it and hides the bubble.
 */
using UnityEngine;

namespace EducationAnimation
{
    public class NpcIdleState : AnimateState
    {
        private NpcIdleStatus _status;

        private NpcIdleStatus status
        {
            get
            {
                return _status;
            }
            set
            {
                // Setting the same value does nothing, so repeated clicks while a reply is showing
                // neither restart its timer nor advance its text.
                if (_status == value)
                {
                    return;
                }

                _status = value;

                _currentDelay = 0;

                // None has no entry action; it only marks that Normal is to be entered on the next
                // Update.
                switch (status)
                {
                    case NpcIdleStatus.Normal:
                        {
                            IdleNormal();
                        }
                        break;
                    case NpcIdleStatus.Wave:
                        {
                            IdleWave();
                        }
                        break;
                    case NpcIdleStatus.EnterSay:
                        {
                            EnterSay();
                        }
                        break;
                    case NpcIdleStatus.NpcClick:
                        {
                            NpcClickEvent();
                        }
                        break;
                    case NpcIdleStatus.SayInfo:
                        {
                            NpcSayInfo();
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Time spent in the current status; reset by every status change.
        /// </summary>
        private float _currentDelay;

        /// <summary>
        /// Duration of the current status, set by its entry method.
        /// </summary>
        private float _delay;

        /// <summary>
        /// Idle time counted toward the next info bubble. It only grows in Normal and Wave and is
        /// not reset by clicks.
        /// </summary>
        private float _currentSayInfoDelay;

        private int _npcClickSayIndex;

        /// <summary>
        /// Starts at 0 and is not reset in DidEnter, so the info lines keep their rotation across
        /// entries.
        /// </summary>
        private int _npcSayInfoIndex;

        CommonUI.SayPopUpsNode _sayPopUps;

        EducationUI.NpcButton _npc;

        public NpcIdleState() : base()
        {
        }


        public override bool IsValidNextState(State nextState)
        {
            return true;
        }

        public override void DidEnter(State previousState)
        {
            base.DidEnter(previousState);

            Debug.Log("NpcIdleState DidEnter");

            // Without a skeleton animation there is nothing to drive, and no click hook is added.
            if (sa == null)
            {
                return;
            }

            FairyGUI.FairyGUIAction.stopAllActions(sa.graph);

            _npc = sa.graph.parent as EducationUI.NpcButton;
            _npc.onClick.Add(NpcBtnClick);
            _sayPopUps = _npc.sayPopUpsNode as CommonUI.SayPopUpsNode;
            _npcClickSayIndex = 1;
            // Forcing None makes the first Update set Normal. Because the setter ignores equal
            // values, this ensures IdleNormal runs even if the status was Normal before.
            status = NpcIdleStatus.None;
        }

        public override void Update(float dt)
        {
            if (status == NpcIdleStatus.None)
            {
                status = NpcIdleStatus.Normal;
            }
            else if (status == NpcIdleStatus.Normal)
            {
                // Normal and Wave alternate indefinitely, each ending when its elapsed time
                // reaches the delay its entry method set.
                _currentDelay += dt;
                if (_currentDelay >= _delay)
                {
                    status = NpcIdleStatus.Wave;
                }
            }
            else if (status == NpcIdleStatus.Wave)
            {
                _currentDelay += dt;
                if (_currentDelay >= _delay)
                {
                    status = NpcIdleStatus.Normal;
                }
            }
            else if (status == NpcIdleStatus.NpcClick)
            {
                _currentDelay += dt;
                if (_currentDelay >= _delay)
                {
                    // A bubble status ends by playing the hide transition, unless it is already
                    // running, and then returns to Normal.
                    if (!_npc.hidePopup.playing)
                    {
                        _npc.hidePopup.Play();
                    }
                    status = NpcIdleStatus.Normal;
                }
            }
            else if (status == NpcIdleStatus.SayInfo)
            {
                _currentDelay += dt;
                if (_currentDelay >= _delay)
                {
                    if (!_npc.hidePopup.playing)
                    {
                        _npc.hidePopup.Play();
                    }
                    status = NpcIdleStatus.Normal;
                }
            }

            // This check comes after the branches above, so the frame that returns to Normal
            // already counts toward the 60. Reaching 60 opens SayInfo and restarts the count.
            if (status == NpcIdleStatus.Normal || status == NpcIdleStatus.Wave)
            {
                _currentSayInfoDelay += dt;
                if (_currentSayInfoDelay >= 60f)
                {
                    status = NpcIdleStatus.SayInfo;
                    _currentSayInfoDelay = 0;
                }
            }
        }

        public override void WillExit(State nextState, bool disposed)
        {
            base.WillExit(nextState, false);

            Debug.Log("NpcIdleState WillExit");

            // The hide transition is only played while the display object still exists, and the
            // bubble node is hidden only when that transition was not already running.
            _npc.onClick.Remove(NpcBtnClick);

            if (!_npc.displayObject.isDisposed)
            {
                if (!_npc.hidePopup.playing)
                {
                    _npc.hidePopup.Play();
                    _npc.sayPopUpsNode.visible = false;
                }
            }
        }

        private void IdleNormal()
        {
            // For example, if setAnimation returns 1.5 for "hold1", Normal lasts 3; Wave lasts
            // exactly the value returned for "hold2".
            _delay = sa.setAnimation("hold1", true, 0, 0f) * 2f;
        }

        private void IdleWave()
        {
            _delay = sa.setAnimation("hold2", true, 0, 0f);
        }

        private void EnterSay()
        {
            _delay = 2f;
        }

        private void NpcBtnClick()
        {
            status = NpcIdleStatus.NpcClick;
        }

        /// <summary>
        /// The index rotates 2, 3, 1 because DidEnter sets it to 1 and the increment comes before
        /// the text is picked. The first click after entering shows "Yes, my lord.", and the fourth
        /// wraps back to 1.
        /// </summary>
        private void NpcClickEvent()
        {
            _delay = 2f;
            _npc.sayPopUpsNode.visible = true;
            _npcClickSayIndex++;
            if (!_npc.showPopup.playing)
            {
                _npc.showPopup.Play();
            }
            if (_npcClickSayIndex > 3)
            {
                _npcClickSayIndex = 1;
            }

            if (_npcClickSayIndex == 1)
            {
                _sayPopUps.titleLabel.text = Common.LocalizedStringForKey("At your service,\n my lord.");
            }
            else if (_npcClickSayIndex == 2)
            {
                _sayPopUps.titleLabel.text = Common.LocalizedStringForKey("Yes, my lord.");
            }
            else if (_npcClickSayIndex == 3)
            {
                _sayPopUps.titleLabel.text = Common.LocalizedStringForKey("What can I do for you,\n my lord?");
            }
        }

        private void NpcSayInfo()
        {
            _delay = 4f;
            _npc.sayPopUpsNode.visible = true;
            _npcSayInfoIndex++;
            if (!_npc.showPopup.playing)
            {
                _npc.showPopup.Play();
            }
            if (_npcSayInfoIndex > 3)
            {
                _npcSayInfoIndex = 1;
            }

            if (_npcSayInfoIndex == 1)
            {
                _sayPopUps.titleLabel.text = Common.LocalizedStringForKey("Work hard! \nIt's worth it!");
            }
            else if (_npcSayInfoIndex == 2)
            {
                _sayPopUps.titleLabel.text = Common.LocalizedStringForKey("My dream is to be \n a tycoon.");
            }
            else if (_npcSayInfoIndex == 3)
            {
                _sayPopUps.titleLabel.text = Common.LocalizedStringForKey("I can help you \nlook after your town.");
            }
        }
    }
}
