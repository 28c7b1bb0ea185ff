/*
 * An ore reward row: a label whose icon and title come from oreData. It plays the same timed
 * multiply sequence as the gold row: tint the title, show an effect over it, refresh the text
 * partway through, then remove the effect. The private animeStatus setter does each phase's set-up
 * and resets the timer. Update is registered with Timers in Prepare and removed in Over or
 * Dispose, and it advances the phases. offlineData must be assigned before oreData, because the
 * oreData setter reloads at once and reads offlineData.Multiple.
 */
using FairyGUI;
using UnityEngine;
using Spine.Unity;
using DG.Tweening;

namespace OfflineRewardUI
{
	public class OfflineRewardOreNode : GLabel
	{
		public GImage background;
		public const string URL = "ui://3ziko0axicjh7";

		public OfflineRewardOreNode()
		{
		}

		private float _delay;
		private float _reloadDelay;
		private float _currentDelay;
		private SkeletonAnimation _sa;
		private OfflineRewardOreNodeAnimeStatus _animeStatus;

		private OfflineRewardOreNodeAnimeStatus animeStatus
		{
			get
			{
				return this._animeStatus;
			}
			set
			{
				_animeStatus = value;
				_currentDelay = 0f;
				if (_animeStatus == OfflineRewardOreNodeAnimeStatus.Prepare)
				{
					Timers.inst.AddUpdate(new TimerCallback(Update));
					this._sa = SkeletonAnimation_Init.getSkeletonAnimationGGraph("eft_ui_221", 2f, null);
					base.AddChild(this._sa.graph);
					// Centres the effect on the title object; it stays hidden until the Animate
					// phase.
					this._sa.graph.xy = base._titleObject.xy + new Vector2(this._titleObject.actualWidth / 2f, this._titleObject.actualHeight / 2f);
					this._sa.graph.visible = false;
					// Chains into ChangeColor inside the same setter call, which resets the timer
					// again.
					this.animeStatus = OfflineRewardOreNodeAnimeStatus.ChangeColor;
				}
				else if (_animeStatus == OfflineRewardOreNodeAnimeStatus.ChangeColor)
				{
					Color toColor = new Color(190f / 255f, 255f / 255f, 13f / 255f);
					Tweener tweener = DOTween.To(() => base.titleColor, delegate(Color x)
					{
						base.titleColor = x;
					}, toColor, 0.2f * 10f / 3f).SetUpdate(true).SetTarget(this);
					// The tween runs about 0.67 seconds regardless of time scale, and the
					// ChangeColor phase waits for its full duration.
					this._delay = tweener.Duration(true);
				}
				else if (_animeStatus == OfflineRewardOreNodeAnimeStatus.Animate)
				{
					this._sa.graph.visible = true;
					this._reloadDelay = 22f / 30f;
					// Uses the "ui2" animation. Reload fires 0.73 seconds in and Over after the
					// animation's remaining length; for example, a 1-second animation gives 0.27
					// seconds more.
					this._delay = this._sa.setAnimation("ui2", false, 0, 0f) - this._reloadDelay;
				}
				else if (_animeStatus == OfflineRewardOreNodeAnimeStatus.Reload)
				{
					this.Reload();
				}
				else if (_animeStatus == OfflineRewardOreNodeAnimeStatus.Over)
				{
					Timers.inst.Remove(new TimerCallback(Update));
					FairyGUIChild.removeFromParent<GGraph>(this._sa.graph);
					// Drops the effect, so a later PlayMultiplyAnimation builds a new one.
					this._sa = null;
				}
			}
		}

		public void PlayMultiplyAnimation()
		{
			this.animeStatus = OfflineRewardOreNodeAnimeStatus.Prepare;
		}

		private void Update(object param)
		{
			if (_animeStatus == OfflineRewardOreNodeAnimeStatus.ChangeColor)
			{
				this._currentDelay += Time.deltaTime;
				if (this._currentDelay >= this._delay)
				{
					this.animeStatus = OfflineRewardOreNodeAnimeStatus.Animate;
				}
			}
			else if (_animeStatus == OfflineRewardOreNodeAnimeStatus.Animate)
			{
				this._currentDelay += Time.deltaTime;
				if (this._currentDelay >= this._reloadDelay)
				{
					this.animeStatus = OfflineRewardOreNodeAnimeStatus.Reload;
				}
			}
			else if (_animeStatus == OfflineRewardOreNodeAnimeStatus.Reload)
			{
				this._currentDelay += Time.deltaTime;
				if (this._currentDelay >= this._delay)
				{
					this.animeStatus = OfflineRewardOreNodeAnimeStatus.Over;
				}
			}
		}

		public OfflineProductionData offlineData;
		public ObjectKeyCount _oreData;

		public ObjectKeyCount oreData
		{
			get
			{
				return this._oreData;
			}
			set
			{
				this._oreData = value;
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
			// The timer is removed first, so disposing mid-sequence leaves no per-frame callback
			// on a disposed node.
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
			// Looks up the icon URL by ore key. The text is count × Multiple; for example, 40 ore
			// at ×3 shows 120 through the "X{0}" format.
			this.icon = ConfigHandler<ObjectDataHandler>.Instance.GetObjectConfig(this._oreData.key).Url;
			this.text = string.Format(Common.LocalizedStringForKey("X{0}", true), ObjectConvert.toMPString(this._oreData.count * this.offlineData.Multiple));
		}
		public static OfflineRewardOreNode CreateInstance()
		{
			return (OfflineRewardOreNode)UIPackage.CreateObject("OfflineRewardUI", "OfflineRewardOreNode");
		}

		public override void ConstructFromXML(global::FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);
			// Only the background is bound here; the icon and title are reached through GLabel's
			// own members.
			this.background = (GImage)this.GetChildAt(0);
		}
	}
}
