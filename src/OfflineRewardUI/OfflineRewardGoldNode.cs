/*
 * A gold reward row that runs a timed sequence when PlayMultiplyAnimation is called: tint the
 * count label, play an effect over it, refresh the count text partway through, then remove the
 * effect. The animeStatus setter does each phase's start-up work and resets the timer. Update is
 * registered with Timers in Prepare and removed in Over or Dispose, and it advances the phase when
 * its time is up. Setting offlineData refreshes the text at once, so ConstructFromXML must have
 * bound the children first.
 */
using FairyGUI;
using UnityEngine;
using Spine.Unity;
using DG.Tweening;

namespace OfflineRewardUI
{
	public class OfflineRewardGoldNode : GComponent
	{
		public GImage background;
		public GImage icon;
		public GTextField countLabel;
		public const string URL = "ui://3ziko0axicjh8";

		public OfflineRewardGoldNode()
		{
		}

		private float _delay;
		private float _reloadDelay;
		private float _currentDelay;
		private SkeletonAnimation _sa;
		private OfflineRewardGoldNodeAnimeStatus _animeStatus;

		public OfflineRewardGoldNodeAnimeStatus animeStatus
		{
			get
			{
				return this._animeStatus;
			}
			private set
			{
				_animeStatus = value;
				_currentDelay = 0f;
				if (_animeStatus == OfflineRewardGoldNodeAnimeStatus.Prepare)
				{
					// Prepare does its set-up and chains straight into ChangeColor within the same
					// call, so Update never sees Prepare.
					Timers.inst.AddUpdate(new TimerCallback(Update));
					this._sa = SkeletonAnimation_Init.getSkeletonAnimationGGraph("eft_ui_221", 2f, null);
					base.AddChild(this._sa.graph);
					// Places the effect at the centre of the count label; it stays hidden until
					// Animate.
					this._sa.graph.xy = this.countLabel.xy + new Vector2(this.countLabel.actualWidth / 2f, this.countLabel.actualHeight / 2f);
					this._sa.graph.visible = false;
					this.animeStatus = OfflineRewardGoldNodeAnimeStatus.ChangeColor;
				}
				else if (_animeStatus == OfflineRewardGoldNodeAnimeStatus.ChangeColor)
				{
					Color toColor = new Color(190f / 255f, 255f / 255f, 13f / 255f);
					Tweener tweener = DOTween.To(() => this.countLabel.color, delegate(Color x)
					{
						this.countLabel.color = x;
					}, toColor, 0.2f * 10f / 3f).SetUpdate(true).SetTarget(this);
					this._delay = tweener.Duration(true);
				}
				else if (_animeStatus == OfflineRewardGoldNodeAnimeStatus.Animate)
				{
					this._sa.graph.visible = true;
					// The text is refreshed 22/30 seconds, about 0.73, into the effect, and _delay
					// holds the rest. For example, a 1.5-second effect gives Reload at 0.73
					// seconds and Over 0.77 seconds later.
					this._reloadDelay = 22f / 30f;
					this._delay = this._sa.setAnimation("ui1", false, 0, 0f) - this._reloadDelay;
				}
				else if (_animeStatus == OfflineRewardGoldNodeAnimeStatus.Reload)
				{
					this.Reload();
				}
				else if (_animeStatus == OfflineRewardGoldNodeAnimeStatus.Over)
				{
					// Ends the sequence by stopping per-frame updates and detaching the effect; a
					// later PlayMultiplyAnimation builds a new effect in Prepare.
					Timers.inst.Remove(new TimerCallback(Update));
					FairyGUIChild.removeFromParent<GGraph>(this._sa.graph);
					this._sa = null;
				}
			}
		}

		public void PlayMultiplyAnimation()
		{
			this.animeStatus = OfflineRewardGoldNodeAnimeStatus.Prepare;
		}

		private void Update(object param)
		{
			if (_animeStatus == OfflineRewardGoldNodeAnimeStatus.ChangeColor)
			{
				this._currentDelay += Time.deltaTime;
				if (this._currentDelay >= this._delay)
				{
					this.animeStatus = OfflineRewardGoldNodeAnimeStatus.Animate;
				}
			}
			else if (_animeStatus == OfflineRewardGoldNodeAnimeStatus.Animate)
			{
				this._currentDelay += Time.deltaTime;
				if (this._currentDelay >= this._reloadDelay)
				{
					this.animeStatus = OfflineRewardGoldNodeAnimeStatus.Reload;
				}
			}
			else if (_animeStatus == OfflineRewardGoldNodeAnimeStatus.Reload)
			{
				this._currentDelay += Time.deltaTime;
				if (this._currentDelay >= this._delay)
				{
					this.animeStatus = OfflineRewardGoldNodeAnimeStatus.Over;
				}
			}
		}

		private OfflineProductionData _offlineData;

		public OfflineProductionData offlineData
		{
			get
			{
				return this._offlineData;
			}
			set
			{
				this._offlineData = value;
				this.Reload();
			}
		}

		public override void ConstructFromResource()
		{
			base.ConstructFromResource();
			this.Awake();
		}

		public override void Dispose()
		{
			// The timer is unregistered before disposal, so Update does not run on a disposed node
			// partway through the sequence.
			this.OnDestroy();
			base.Dispose();
		}

		private void Awake()
		{
		}

		private void OnDestroy()
		{
			Timers.inst.Remove(new TimerCallback(this.Update));
		}

		public void Reload()
		{
			// Shows goldCount × Multiple through the localized "X{0}" format after toMPString
			// formatting; for example, 150 gold at ×2 gives 300. It reads _offlineData, so
			// offlineData must be set first.
			this.countLabel.text = string.Format(Common.LocalizedStringForKey("X{0}", true), ObjectConvert.toMPString(this._offlineData.goldCount * this._offlineData.Multiple));
		}

		public static OfflineRewardGoldNode CreateInstance()
		{
			return (OfflineRewardGoldNode)UIPackage.CreateObject("OfflineRewardUI", "OfflineRewardGoldNode");
		}

		public override void ConstructFromXML(global::FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);
			// Children are bound by index, so the package layout must keep the order background,
			// icon, count label.
			this.background = (GImage)this.GetChildAt(0);
			this.icon = (GImage)this.GetChildAt(1);
			this.countLabel = (GTextField)this.GetChildAt(2);
		}
	}
}
