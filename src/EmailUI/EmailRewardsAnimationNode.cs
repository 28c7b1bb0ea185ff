/*
 * Plays a burst of reward icons flying from a start point to an end point inside a given window,
 * and returns how long the longest flight takes. Each gold icon gets a ResourceFlyLocus path
 * object, which is kept in a list and advanced by LocusUpdate. LocusUpdate is a timer hook added
 * at construction and removed in Dispose, and it prunes paths that have stopped. Other icons pop
 * out to a random point near the start with a jump, then tween to the end point. Callers can use
 * the returned duration to time work after the last icon lands.
 */
using System.Collections.Generic;
using FairyGUI;
using UnityEngine;
using DG.Tweening;

namespace EmailUI
{	
	/// <summary>
	/// 邮件领奖动画
	/// </summary>
	public class EmailRewardsAnimationNode : GComponent
	{
		/// <summary>
		/// Static and shared by every instance; each gold icon increments it, so consecutive icons
		/// cycle through ten path keys.
		/// </summary>
		public static int locusIndex = 0;
		/// <summary>
		/// 资源轨迹列表
		/// </summary>
		private List<EducationAnimation.ResourceFlyLocus> _locusList;
		/// <summary>
		/// 当前延迟
		/// </summary>
		private float _currentDelay = 0;
		/// <summary>
		/// 总延迟
		/// </summary>
		private float _delay=0;

		public Controller status;

		public const string URL = "ui://4okvlew2ohtk1m";
		
		/// <summary>
		/// 创建获勾销毁
		/// </summary>
		public override void  ConstructFromResource()
		{
			base.ConstructFromResource();
			// The list must exist before the update hook is registered, because LocusUpdate
			// iterates it.
			this._locusList = new List<EducationAnimation.ResourceFlyLocus>();
			Timers.inst.AddUpdate (this.LocusUpdate);
		}
		public override void Dispose()
		{
			base.Dispose ();
			// 移除定时器
			Timers.inst.Remove (this.LocusUpdate);
			
		}
		
		/// <summary>
		/// 交易奖励动画
		/// </summary>
		public float TradeRewardAnimation (Window parentNode, Vector2 startPos, Vector2 endPos, string iconPath, int count)
		{
			// 记录
			float maxDuration = 0f;
			// A count of 0 or less creates no icons and returns 0.
			for (int i=0; i<count; i++) {
				GImage flyingIcon = UIObjectFactory.NewObject ("image").asImage;
				flyingIcon.texture = UIPackage.GetItemAssetByURL (iconPath) as NTexture;
				flyingIcon.SetPivot (0.5f, 0.5f, true);
				flyingIcon.xy = startPos;
				parentNode.AddChild (flyingIcon);
				
				//随机方向
				float centerDirection = (FloatConvert.toCCRandom01(240) - 60) * Mathf.PI / 180f;		// [-60, 180] degrees, in radians
				//随机力度
				float centerLength = FloatConvert.toCCRandom01(100) + 180;
				//计算偏移量
				Vector2 centerPos = new Vector2(Mathf.Sin(centerDirection) * centerLength,
				                                Mathf.Cos(centerDirection) * centerLength) + startPos;
				
				// One sequence per icon. SetTarget ties it to the icon, so tween calls keyed by
				// that object can reach it.
				Sequence _sequence = DOTween.Sequence ();
				// 金币
				if (iconPath == ConfigHandler<ObjectDataHandler>.Instance.GetObjectConfig (ResourceType.gold).Url) {
					flyingIcon.scale = Vector2.one;
					// 轨迹实例
					EducationAnimation.ResourceFlyLocus locus = new EducationAnimation.ResourceFlyLocus ();
					locus.obj = flyingIcon;// 飞行物体
					locus.root = this.root; // 动画根节点
					EmailRewardsAnimationNode.locusIndex++;
					// The index is incremented before formatting. The first gold icon gets
					// "locus1", the tenth gets 10 % 10 = 0 and so "locus0", and the eleventh gets
					// "locus1" again.
					string _secondKey = string.Format ("locus{0}", locusIndex % 10);
					// 曲线速度
					float time = locus.SkeletonLocusTool ("locus1", _secondKey, startPos, endPos, 1800f);
					// 保存实例
					_locusList.Add (locus);
					// 飞行动画
					_sequence.AppendInterval (time)
						// 飞行动画完执行 增加资源
						.AppendCallback (EducationUI.EducationNode.educationNode.PumpGoldResourceBar)
						.AppendCallback (FairyGUIAction.hideCallBack (flyingIcon))
						.SetTarget(flyingIcon); 
				} else {
					
					// Non-gold icons start at a fifth of their size and scale up to full size.
					flyingIcon.scale = new Vector2 (0.2f, 0.2f);
					
					// Icon i waits (i + 1)/30 s. A 0.5 s scale then runs alongside a 0.667 s jump,
					// followed by a 0.4 s move, so icon 0 lasts about 0.033 + 0.667 + 0.4 = 1.1 s.
					_sequence.AppendInterval (0.033333335f * (i + 1))
						// 放大动画 和 跳跃动画
						.Append (flyingIcon.TweenScale (new Vector2 (1f, 1f), 0.5f).SetEase (Ease.OutQuad))
						.Join (FairyGUIAction.DOJump (flyingIcon, new Vector3 (centerPos.x, centerPos.y), -100, 1, 0.6666667f).SetEase (Ease.OutQuad))
						.Append (flyingIcon.TweenMove (endPos, 0.4f))
						// 飞行动画执行完毕删除元素
						.AppendCallback (FairyGUIAction.removeCallBack (flyingIcon))
						.SetTarget(flyingIcon);
				}
				// All sequences start together, so the longest single sequence is the length of
				// the whole burst.
				maxDuration = Mathf.Max (maxDuration, _sequence.Duration (true));
			}
			return maxDuration;
		}

		private void StopAnimation()
		{
			FairyGUIAction.stopAllActions (this, false);
		}
		
		/// <summary>
		/// 更新
		/// </summary>
		private void LocusUpdate(object param = null)
		{
			// Only running paths advance. Stopped ones are removed after the loop, since removing
			// during the foreach would break the enumeration.
			foreach(EducationAnimation.ResourceFlyLocus locus in this._locusList)
			{
				if(locus.isRun)
				{
					locus.Update(null);
				}
			}
			// 删除不存在对象
			_locusList.RemoveAll((EducationAnimation.ResourceFlyLocus x) => {
				return x.isRun == false;
			});
		}
		
		/// <summary>
		/// 隐藏自己
		/// </summary>
		void HideSelft ()
		{
			this.visible = false;
		}

		public static EmailRewardsAnimationNode CreateInstance()
		{
			return (EmailRewardsAnimationNode)UIPackage.CreateObject("EmailUI", "EmailRewardsAnimationNode");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);
			// Controller 0 is the only reference this component keeps.
			this.status = this.GetControllerAt(0);
		}
	}
}
