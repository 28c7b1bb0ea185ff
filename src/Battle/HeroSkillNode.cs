/*
 * Shows one hero skill button and moves it through the states NULL, NotUse, Cooldowning, CanUse
 * and Useing. Assigning heroSkillBattleData calls reloadData, which picks the starting state.
 * After that, updateStatus runs every frame from a timer added in Awake and removed in Dispose. It
 * polls the data to move from Useing to Cooldowning or NotUse, and from Cooldowning to CanUse. The
 * status setter applies each state's look only when the state changes.
 */
using FairyGUI;
using FairyGUI.Utils;
using DG.Tweening;
using UnityEngine;

namespace Battle
{
	public class HeroSkillNode : GComponent
	{
		private HeroSkillBattleData _heroSkillBattleData;
		private HeroSkillNodeStatus _status;
		/// <summary>
		/// When this is set, entering CanUse plays alertAni, and updateStatus replays it every 2
		/// seconds while the skill stays ready.
		/// </summary>
		public bool IsTipsAni;
		private float _curDelay;
		private float _delay;
		public GImage bg;
		public GGraph effectBottomSaGraph;
		public GGraph effectTopSaGraph;
		public HeroSkillBtn heroSkillBtn;
		public GImage skillMask;
		public GTextField countLabel;
		public GTextField skillLevelLabel;
		public Transition alertAni;
		public const string URL = "ui://14mji3uqirwv3e";

		public HeroSkillNode()
		{

		}

		public HeroSkillBattleData heroSkillBattleData
		{
			get
			{
				return _heroSkillBattleData;
			}
			
			set
			{
				_heroSkillBattleData = value;
				reloadData();
			}
		}

		public HeroSkillNodeStatus status
		{
			get
			{
				return _status;
			}
			set
			{
				// Reassigning the current state returns at once, so a state's look is applied only
				// on entry.
				if (_status == value)
				{
					return;
				}

				_status = value;
				if (_status == HeroSkillNodeStatus.CanUse)//技能准备好，可以点击激活
				{
					heroSkillBtn.skillMaskBarNode.visible = false;
					heroSkillBtn.skillIcon.grayed = false;
					heroSkillBtn.touchable = true;
					effectTopSaGraph.scale = new Vector2(0f , 0f);

					heroSkillBtn.skillMaskBarNode.value = 0f;
                    heroSkillBtn.noneLabel.visible = false;
                    heroSkillBtn.skillIcon.visible = true;
                    if (IsTipsAni)
                    {
                        alertAni.Play();
                        // Restarts the 2-second replay count used by updateStatus.
                        _curDelay = 0f;
                        _delay = 2f;
                    }
				}
				else if (_status == HeroSkillNodeStatus.Cooldowning)//技能没有准备好
				{
					heroSkillBtn.skillMaskBarNode.visible = true;
					heroSkillBtn.skillIcon.grayed = false;
					heroSkillBtn.touchable = false;
					effectTopSaGraph.scale = new Vector2(0f, 0f);
					heroSkillBtn.skillIcon.visible = true;
					heroSkillBtn.noneLabel.visible = false;
					alertAni.Stop();
				}
				else if (_status == HeroSkillNodeStatus.NotUse)
				{
					heroSkillBtn.skillMaskBarNode.visible = false;
					heroSkillBtn.skillIcon.grayed = true;
					heroSkillBtn.touchable = false;
					effectTopSaGraph.scale = new Vector2(0f, 0f);
					heroSkillBtn.skillMaskBarNode.value = 0f;
					heroSkillBtn.noneLabel.visible = false;
					heroSkillBtn.skillIcon.visible = true;
					alertAni.Stop();
				}
				else if (_status == HeroSkillNodeStatus.Useing)
				{
					// Useing leaves the mask bar and touchable as the previous state set them; the
					// use effect itself comes from showUseingEffect.
					effectTopSaGraph.scale = new Vector2(0f, 0f);
					heroSkillBtn.noneLabel.visible = false;
					heroSkillBtn.skillIcon.visible = true;
					alertAni.Stop();
				}else if (_status == HeroSkillNodeStatus.NULL)
                {
					effectTopSaGraph.scale = new Vector2(0f, 0f);
					heroSkillBtn.skillIcon.url = null;
					countLabel.text = string.Empty;
					heroSkillBtn.noneLabel.visible = true;
					// With no skill, the mask bar is full and the none label replaces the icon.
					heroSkillBtn.skillMaskBarNode.value = 100;
					heroSkillBtn.skillIcon.visible = false;
					alertAni.Stop();
				}
			}
		}

		public override void ConstructFromResource()
		{
			base.ConstructFromResource();
			Awake();
		}

		public override void Dispose()
		{
			OnDestroy();
			base.Dispose();
		}

		private  void OnDestroy()
		{
			Timers.inst.Remove(updateStatus);
		}

		private void Awake()
		{
			Timers.inst.AddUpdate(updateStatus);
			// The top effect loops "ui1" from the start but stays invisible at scale 0 until
			// showUseingEffect scales it up.
			_effectTopSa = Spine.Unity.SkeletonAnimation_Init.getSkeletonAnimationGGraph("eft_ui_266", 2f, effectTopSaGraph);
			_effectTopSa.setAnimationForTrack(0, "ui1", true);
			this.effectTopSaGraph.scale = new Vector2(0f, 0f);

			this.effectBottomSaGraph.scale = new Vector2(1f, 1f);
			_effectBottomSa = Spine.Unity.SkeletonAnimation_Init.getSkeletonAnimationGGraph("eft_ui_271", 2f, effectBottomSaGraph);
			// The bottom effect is shown at half scale and stays hidden until a use plays its
			// one-shot animation.
			this.effectBottomSaGraph.scale = new Vector2(0.5f, 0.5f);
			this.effectBottomSaGraph.visible = false;
		}

		private Spine.Unity.SkeletonAnimation _effectTopSa;
		private Spine.Unity.SkeletonAnimation _effectBottomSa;
		private void showUseingEffect()
        {
			// Earlier tweens on each graph are stopped first, so a new show or hide does not run
			// against an unfinished one.
			FairyGUIAction.stopAllActions(effectBottomSaGraph);
			effectBottomSaGraph.visible = true;
			skillMask.visible = true;
			skillMask.alpha = 0f;
			// setAnimation returns the length of the one-shot "ui2" clip, which times the interval
			// that hides the bottom graph again.
			var duration = _effectBottomSa.setAnimation("ui2", false, 0);
			var seq = FairyGUIAction.CreateSequence(effectBottomSaGraph);
			seq.AppendInterval(duration).OnComplete(()=>
			{
				effectBottomSaGraph.visible = false;
			});
			skillMask.DoTweenFade(1f, 0.16666667f, true);

			FairyGUIAction.stopAllActions(effectTopSaGraph);
			effectTopSaGraph.DoTweenScale(Vector2.one, 0.5f, true);
		}
		private void hideUseingEffect()
        {
			FairyGUIAction.stopAllActions(effectTopSaGraph);
			effectTopSaGraph.DoTweenScale(Vector2.zero, 0.5f, true);

			FairyGUIAction.stopAllActions(effectBottomSaGraph);
			effectBottomSaGraph.visible = false;

			skillMask.visible = false;
			skillMask.DoTweenFade(0f, 0.16666667f, true);
		}

        private void updateStatus(object param = null)
        {
			//界面已销毁
			if (displayObject == null || displayObject.isDisposed)
				return;

			if (_heroSkillBattleData == null)
				return;
			if(_status == HeroSkillNodeStatus.Useing)//使用中状态时
            {
				// Useing is left only when the effect has ended. The next state depends on the
				// uses left: curCount 0 gives NotUse and 2 gives Cooldowning.
				if (!_heroSkillBattleData.isEffect)//一回合只使用一次时
				{
					hideUseingEffect();
					if (_heroSkillBattleData.curCount <= 0)
					{
						this.status = HeroSkillNodeStatus.NotUse;
					}
					else
					{
						this.status = HeroSkillNodeStatus.Cooldowning;
					}
				}
            } else if (_status == HeroSkillNodeStatus.Cooldowning)
            {
				if (_heroSkillBattleData.curCooldown <= 0f)
				{
					this.status = HeroSkillNodeStatus.CanUse;
				}
				else
				{
					// The mask shows remaining cooldown as a percentage: 3 of 10 seconds left
					// gives RoundToInt(30.0) = 30.
					int percent = Mathf.RoundToInt(_heroSkillBattleData.curCooldown / _heroSkillBattleData.cooldown * 100.0f);
					heroSkillBtn.skillMaskBarNode.value = percent;
				}
			} else if (_status == HeroSkillNodeStatus.CanUse && IsTipsAni)
            {
				// Time.deltaTime accumulates; once 2 seconds have passed, the alert plays again
				// and the count restarts.
				_curDelay += Time.deltaTime;
				if(_curDelay >= _delay)
                {
					_curDelay = 0f;
					alertAni.Play();
				}
            }
        }

		private void reloadData()
		{
			// Null data means an empty slot, shown through the NULL state.
			if(_heroSkillBattleData == null)
			{
				this.status = HeroSkillNodeStatus.NULL;
				return;
			}
			heroSkillBtn.skillIcon.url = _heroSkillBattleData.iconUrl;
			countLabel.text = _heroSkillBattleData.curCount.ToString();
			skillLevelLabel.text = string.Format(Common.LocalizedStringForKey("LV.{0}", true), _heroSkillBattleData.HeroSkillLevel);
			// The checks run in priority order: an active effect beats an empty count, which beats
			// a finished cooldown.
			if (_heroSkillBattleData.isEffect)
			{
				this.status = HeroSkillNodeStatus.Useing;
				// In Useing with isEffect true, this call changes nothing. showUseingEffect then
				// runs even if the node was already Useing, restarting the effects.
				updateStatus();
				showUseingEffect();
			} else if (_heroSkillBattleData.curCount <= 0)
			{
				this.status = HeroSkillNodeStatus.NotUse;
			}
			else if (_heroSkillBattleData.curCooldown <= 0)
			{
				this.status = HeroSkillNodeStatus.CanUse;
			}
			else
			{
				this.status = HeroSkillNodeStatus.Cooldowning;
				// Fills the mask bar for the current cooldown now instead of waiting for the next
				// frame.
				updateStatus();
			}
		}

		public static HeroSkillNode CreateInstance()
		{
			return (HeroSkillNode)UIPackage.CreateObject("Battle", "HeroSkillNode");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			bg = (GImage)GetChildAt(0);
			effectBottomSaGraph = (GGraph)GetChildAt(1);
			effectTopSaGraph = (GGraph)GetChildAt(2);
			heroSkillBtn = (HeroSkillBtn)GetChildAt(3);
			skillMask = (GImage)GetChildAt(4);
			countLabel = (GTextField)GetChildAt(5);
			skillLevelLabel = (GTextField)GetChildAt(7);
			alertAni = GetTransitionAt(0);
		}
	}
}
