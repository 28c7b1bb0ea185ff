/*
 * Shows one floating text over a health bar. The label is created and parented on construction,
 * then PlayDamgeAnimation fades it in while it rises 150 units, fades it out and tears it down. A
 * one-shot timer of the sequence's length also calls OnDestroy, unless AnimationEnd has already
 * marked the run Done.
 */
using DG.Tweening;
using FairyGUI;
using UnityEngine;

namespace Battle
{
	/// <summary>
	/// 敌人血条上的显示文字
	/// </summary>
	public class BloodBarEffectLabelAnimation
	{
		private BloodBar _bloodNode;
		private EffectLabel _tipsLabel;
		private Sequence _seq;
		public BloodBarAnimationStatus status;

		public BloodBarEffectLabelAnimation(BloodBar bloodNode)
		{
			_bloodNode = bloodNode;
			_tipsLabel = EffectLabel.CreateInstance();
			_bloodNode.AddChild(_tipsLabel);
		}

		/// <summary>
		/// 血量变化
		/// </summary>
		public void PlayDamgeAnimation(string title, string selectedPage)
		{
			status = BloodBarAnimationStatus.Run;
			_tipsLabel.status.selectedPage = selectedPage;
			_tipsLabel.otherLabel.text = title;
			_tipsLabel.hpLabel.text = title;
			// The pivot is used as anchor, so xy places the label's centre at the bar's centre.
			_tipsLabel.SetPivot(0.5f, 0.5f, true);
			_tipsLabel.xy = new Vector2(_bloodNode.actualWidth / 2, _bloodNode.actualHeight / 2);
			_tipsLabel.alpha = 0f;
			_seq = FairyGUIAction.CreateSequence(_tipsLabel);

			// The second fade is appended after the 1.333 s move, so the whole run lasts about
			// 1.667 s.
			_seq.Append(_tipsLabel.DoTweenFade(1f, 0.33333334f, true))
                .Join(_tipsLabel.DoTweenMoveY(_tipsLabel.y - 150f, 1.3333334f, true))
                .Append(_tipsLabel.DoTweenFade(0.0f, 0.33333334f, true))
                .OnComplete(AnimationEnd);
			Timers.inst.Add(_seq.Duration(), 1, TimerEnd);
		}

		public void AnimationEnd()
		{
			status = BloodBarAnimationStatus.Done;
			OnDestroy();
		}

		public void TimerEnd(object param = null)
		{
			if(status != BloodBarAnimationStatus.Done)
			{
				OnDestroy();
			}
		}

		/// <summary>
		/// 销毁
		/// </summary>
		public void OnDestroy()
		{
			if(_seq != null)
			{
				if(_seq.IsActive())
				{
					_seq.Pause();
					// Kill(false) does not complete the tween, so AnimationEnd is not called from
					// here.
					_seq.Kill(false);
				}
				_seq = null;
			}
			try
			{
				if (_tipsLabel != null && _tipsLabel.displayObject != null && !_tipsLabel.isDisposed)
				{
					_tipsLabel.visible = false;
					_bloodNode.RemoveChild(_tipsLabel, true);
				}
			}
			catch { }
			
			// With both references null, a second call only removes the timer again, so BloodBar
			// can destroy entries that already finished.
			_bloodNode = null;
			_tipsLabel = null;
			Timers.inst.Remove(TimerEnd);
		}
	}
}
