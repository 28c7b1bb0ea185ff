/*
 * Shows one floating damage number above a blood bar and then tears itself down. The constructor
 * adds a skeleton effect and a TipsLabel to the bar. PlayDamgeAnimation takes one of two paths. A
 * normal hit plays the skeleton, pins the label to its "blood" bone through UpdateXY, and fades
 * the label near the end. A max-level hit pops the label's scale. Both paths end in OnDestroy,
 * either from the sequence's OnComplete or from a one-shot backup timer of the same length, so
 * each instance shows a single number.
 */
using UnityEngine;
using Spine;
using Spine.Unity;
using FairyGUI;
using DG.Tweening;
namespace Battle
{
	/// <summary>
	/// 血条动画播放状态
	/// </summary>
	public enum BloodBarAnimationStatus
	{
		/// <summary>
		/// 没有播放
		/// </summary>
		None,
		/// <summary>
		/// 动画正在播放中
		/// </summary>
		Run,
		/// <summary>
		/// 播放完成
		/// </summary>
		Done
	}

	public class BloodBarAnimation
	{
		/// <summary>
		/// 血量引用
		/// </summary>
		private BloodBar _bloodNode;

		/// <summary>
		/// 动画播放状态
		/// </summary>
		public BloodBarAnimationStatus status = BloodBarAnimationStatus.None;

		/// <summary>
		/// Skeleton effect parented to the blood node; it is disposed and set to null in OnDestroy.
		/// </summary>
		private SkeletonAnimation _sa;

		/// <summary>
		/// Horizontal direction used by UpdateXY: 1 when heroType is Lowercase.Left, -1 otherwise.
		/// </summary>
		private int _sacle = 1;

		/// <summary>
		/// 伤害文本
		/// </summary>
		private TipsLabel _tipsLabel;

		/// <summary>
		/// 头顶骨骼位置
		/// </summary>
		private Bone _bloodBone;

		/// <summary>
		/// Fade sequence for the skeleton path; _seq2 holds the scale-pop sequence for the
		/// max-damage path.
		/// </summary>
		private Sequence _seq1;
		private Sequence _seq2;

		public BloodBarAnimation(BloodBar bloodNode){
			_bloodNode = bloodNode;
			//创建动画
			_sa = SkeletonAnimation_Init.getSkeletonAnimationGGraph("eft_ui_212", 2f, null);
			// The effect is centred on its pivot and placed 100 units above the bar's centre.
			_bloodNode.AddChild (_sa.graph);
			_sa.graph.SetPivot (0.5f, 0.5f, true);
			_sa.graph.xy = new Vector2 (_bloodNode.actualWidth / 2, _bloodNode.actualHeight / 2 - 100);

			//创建文本
			_tipsLabel = TipsLabel.CreateInstance ();
			// Added after the skeleton graph, so FairyGUI draws the label on top of the effect.
			_bloodNode.AddChild (_tipsLabel);
		}

		public void PlayDamgeAnimation(int damage, bool isMaxDamageLevel, string heroType){
			_tipsLabel.normalLabel.text = "-"+damage;
			// The same text goes into both labels, and the isCrit controller picks which one is
			// shown.
			_tipsLabel.critLabel.text = _tipsLabel.normalLabel.text;
			_tipsLabel.isCrit.selectedPage = isMaxDamageLevel ? "YES" : "NO";
			_tipsLabel.visible = true;
			_tipsLabel.alpha = 1;
			_tipsLabel.scale = new Vector2 (1, 1);
			// Direction is stored before either path starts, because UpdateXY reads it.
			_sacle = heroType == Lowercase.Left ? 1 : -1;
			if (!isMaxDamageLevel) {
				playSkeletonAnimation (heroType);
			} else {
				playAnimation ();
			}
		}

		/// <summary>
		/// Plaies the skeleton animation.
		/// </summary>
		/// <param name="heroType">Hero type.</param>
		private void playSkeletonAnimation(string heroType){
			string name = heroType == Lowercase.Left ? "ui2" : "ui1";
			// Loop is false on track 0, and the returned entry's Duration sets the timing of the
			// label fade.
			float animationDuation = _sa.setAnimationForTrack(0, name, false, 0).Animation.Duration;
			// Run must be set before UpdateXY, which does nothing in any other state.
			status = BloodBarAnimationStatus.Run;
			UpdateXY ();

			_seq1 = _tipsLabel.CreateSequence();
			// The label stays fully visible, then fades over the last 2/15 s of the skeleton
			// animation. For example, a 1 s animation gives a wait of about 0.867 s and a fade of
			// about 0.133 s.
			_seq1.AppendInterval (animationDuation - 2f / 15f);
			_seq1.Append(_tipsLabel.DoTweenFade (0, 2f / 15f));
			_seq1.OnComplete (AnimationEnd);

			// The backup timer fires once after the full sequence length and calls OnDestroy
			// unless AnimationEnd already ran.
			Timers.inst.Add (_seq1.Duration(), 1, TimerEnd);
		}
			
		/// <summary>
		/// Plays the animation.
		/// </summary>
		private void playAnimation(){
			// Status stays None here, so UpdateXY does not move the label away from the fixed
			// centred spot set next.
			status = BloodBarAnimationStatus.None;
			_tipsLabel.xy = new Vector2 (_bloodNode.actualWidth / 2 - _tipsLabel.actualWidth / 2, _bloodNode.actualHeight / 2 - 100);
			_seq2 = _tipsLabel.CreateSequence();
			// Scale goes 2, then 1.25, then 1.5, then 1.25, with 0.1 s per step. After a 0.1 s
			// hold the label fades over 0.3 s, for a total of 0.8 s.
			_seq2.Append(_tipsLabel.DoTweenScale(new Vector2(2f, 2f), 0.1f));
			_seq2.Append(_tipsLabel.DoTweenScale(new Vector2(1.25f, 1.25f), 0.1f));
			_seq2.Append(_tipsLabel.DoTweenScale(new Vector2(1.5f, 1.5f), 0.1f));
			_seq2.Append(_tipsLabel.DoTweenScale(new Vector2(1.25f, 1.25f), 0.1f));
			_seq2.AppendInterval (0.1f);
			_seq2.Append(_tipsLabel.DoTweenFade (0, 0.3f));
			_seq2.OnComplete (AnimationEnd);

			Timers.inst.Add (_seq2.Duration(), 1, TimerEnd);
		}

		/// <summary>
		/// 更新坐标
		/// </summary>
		public void UpdateXY(){
			if (status != BloodBarAnimationStatus.Run) {
				return;
			}
			if(_tipsLabel == null || _sa == null){
				return;
			}
			// The bone is looked up once and cached for later calls.
			if (_bloodBone == null) {
				_bloodBone = _sa.getBoneByName ("blood");
			}
			Vector3 bonePosition = _sa.getBonePosition (_sa.graph, _bloodBone);
			// The offset is half the label width in the facing direction. With a label 80 wide, x
			// is bone.x + 40 for Left and bone.x - 40 otherwise.
			_tipsLabel.xy = new Vector2 (bonePosition.x + _tipsLabel.actualWidth / 2 * _sacle, bonePosition.y);
			_tipsLabel.SetScale (_bloodBone.ScaleX, _bloodBone.ScaleY);
		}

		/// <summary>
		/// 动画播放完
		/// </summary>
		public void AnimationEnd(){
			status = BloodBarAnimationStatus.Done;
			OnDestroy ();
		}

		/// <summary>
		/// 计时器动画播放完
		/// </summary>
		/// <param name="param">Parameter.</param>
		public void TimerEnd(object param = null){
			// Done means AnimationEnd has already cleaned up, so only an unfinished animation is
			// destroyed here.
			if (status != BloodBarAnimationStatus.Done) {
				OnDestroy ();
			}
		}

		public void OnDestroy()
		{
			if (_sa != null) {
				FairyGUIConvert.NativeObjectDispose (_sa.graph);
				_sa = null;
			}
			if (_seq1 != null) {
				// A sequence is killed only while it is still active; the reference is cleared
				// either way.
				if (_seq1.IsActive ()) {
					_seq1.Pause ();
					_seq1.Kill ();
				}
				_seq1 = null;
			}
			if (_seq2 != null) {
				if (_seq2.IsActive ()) {
					_seq2.Pause ();
					_seq2.Kill ();
				}
				_seq2 = null;
			}
			// The label is removed and disposed only if its display object still exists.
			if (_tipsLabel != null && _tipsLabel.displayObject != null && !_tipsLabel.displayObject.isDisposed) {
				_tipsLabel.visible = false;
				_bloodNode.RemoveChild (_tipsLabel, true);
			}
			_bloodNode = null;
			_tipsLabel = null;
			// Removing the timer stops TimerEnd from running OnDestroy a second time.
			Timers.inst.Remove (TimerEnd);
		}
	}
}
