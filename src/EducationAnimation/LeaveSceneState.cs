/*
 * Drives an NPC off screen and back on when a tab page changes, as one state of a state machine.
 * DidEnter reads the page index from the "tabChange" trigger and sets npcActiveStatus to Leave.
 * The setter runs that phase's start-up code, and Update counts time against _delay for the
 * current phase. Leave slides the parent container sideways and waits. Enter recentres the
 * container and plays a show-down animation, and when that ends the machine moves to the guide
 * state if a guide is running, else to idle, and the status becomes End.
 */
using UnityEngine;
using DG.Tweening;
using FairyGUI;

namespace EducationAnimation
{
    public class LeaveSceneState : AnimateState
    {
        /// <summary>
        /// Seconds the sideways slide takes. LeaveScene waits this plus 0.5, so 1.33 seconds in
        /// all, before the enter phase starts.
        /// </summary>
        public const float BgMoveTime = 0.83f;

        public LeaveSceneState()
        {
        }

        private NpcActiveStatus _npcActiveStatus;

        public NpcActiveStatus npcActiveStatus
        {
            get
            {
                return _npcActiveStatus;
            }
            set
            {
                // Assigning the current value again does nothing, so EnterScene's own assignment
                // of Enter does not run EnterScene a second time.
                if (_npcActiveStatus == value)
                    return;

                _npcActiveStatus = value;

                // The timer is reset before the phase's start-up code runs, so each phase counts
                // from zero against the _delay that the start-up code sets.
                _currentDelay = 0;

                switch (this.npcActiveStatus)
                {
                    case NpcActiveStatus.Enter:
                        this.EnterScene();
                        break;
                    case NpcActiveStatus.Leave:
                        this.LeaveScene();

                        break;
                }
            }
        }

        public override bool IsValidNextState(State nextState)
        {
            // Update hands over to idle, or to the guide state while a guide runs.
            return nextState.type == StateTypeNpcIdle || nextState.type == StateTypeNpcGuide;
        }

        private float _currentDelay;
        private float _delay;
        private int _index;
        private TabChangeTrigger _tabChangeTrigger;


        public override void DidEnter(State previousState)
        {
            Common.Log("LeaveSceneState DidEnter");
            // 调用基础方法
            base.DidEnter(previousState);
            // Without a skeleton nothing is started and the status is left as it was.
            if (sa == null)
            {
                return;
            }
            _tabChangeTrigger = machine.GetTrigger<TabChangeTrigger>("tabChange");
            // A positive index slides the parent left and later plays right_showdown. A zero or
            // negative index slides it right and plays left_showdown; with zero, the slide goes to
            // x 0.
            _index = _tabChangeTrigger.pageIndex;
            this.npcActiveStatus = NpcActiveStatus.Leave;
        }

        public override void WillExit(State nextState, bool disposed)
        {
            Common.Log("LeaveSceneState WillExit");
            base.WillExit(nextState, false);
        }

        public override void Update(float dt)
        {
            if (npcActiveStatus == NpcActiveStatus.Leave)
            {
                _currentDelay += dt;
                if (_currentDelay >= this._delay)
                {
                    this.npcActiveStatus = NpcActiveStatus.Enter;
                }
            }
            else if (npcActiveStatus == NpcActiveStatus.Enter)
            {
                _currentDelay += dt;
                if (_currentDelay >= this._delay)
                {
                    if (DataHandler<GuideDataHandler>.Instance.IsGuiding)
                    {
                        machine.Enter(StateTypeNpcGuide);
                    }
                    else
                        machine.Enter(StateTypeNpcIdle);
                    // Setting End stops both Update branches from firing again if Update keeps
                    // being called.
                    this.npcActiveStatus = NpcActiveStatus.End;
                }
            }
        }

        private void EnterScene()
        {
            Common.Log("LeaveSceneState EnterScene");
            this.sa.graph.stopAllActions(false);
            if (_index > 0)
            {
                // The value returned by setAnimation becomes the phase length, so Update waits for
                // the animation to finish before leaving the state.
                _delay = sa.setAnimation("right_showdown", false, 0, 0);
            }
            else
            {
                _delay = sa.setAnimation("left_showdown", false, 0, 0);
            }

            // Centres the parent horizontally, which undoes the leave slide. For example, a
            // 1080-wide root and a 1000-wide parent give x = 40.
            this.sa.graph.parent.x = (GRoot.inst.width - this.sa.graph.parent.actualWidth) / 2f;
            Common.Log("LeaveSceneState LeaveScene x " + this.sa.graph.parent.x);
            this.npcActiveStatus = NpcActiveStatus.Enter;
        }

        private void LeaveScene()
        {
            Common.Log("LeaveSceneState LeaveScene");
            this._delay = BgMoveTime + 0.5f;

            if (_index > 0)
            {
                // The target x grows with the page index. For example, index 2 on a 1080-wide root
                // moves the parent to -4320 over 0.83 seconds.
                this.sa.graph.parent.TweenMoveX(-GRoot.inst.width * 2 * Mathf.Abs(_index), BgMoveTime).SetEase(Ease.OutQuart);
            }
            else
            {
                this.sa.graph.parent.TweenMoveX(GRoot.inst.width * 2 * Mathf.Abs(_index), BgMoveTime).SetEase(Ease.OutQuart);
            }

        }
    }
}
