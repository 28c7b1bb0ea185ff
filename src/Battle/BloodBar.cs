/*
 * Drives a progress-bar health display that also hosts floating hit animations and text labels.
 * Each damage call creates a BloodBarAnimation kept in _list, and a per-frame timer registered at
 * construction moves it through UpdateXY. Text labels go into _effectLabelList and animate on
 * their own tweens. Entries stay in both lists until prepareRound or Dispose destroys and clears
 * them, and Dispose also removes the frame timer.
 */
using FairyGUI;
using FairyGUI.Utils;
using System.Collections.Generic;

namespace Battle
{
	/// <summary>
	/// 血条
	/// </summary>
	public class BloodBar : GProgressBar
	{
		public Controller status;
		public Controller iconStatus;
		public GImage bg1;
		public GImage bg;
		public GImage healthIcon;
		public GComponent buffNode;
		public GImage bossIconBg;
		public GLoader bossIcon;
		public const string URL = "ui://14mji3uqjla3a";

		/// <summary>
		/// Damage animations still held here are repositioned every frame by BattleUpdate.
		/// </summary>
		public List<BloodBarAnimation> _list = new List<BloodBarAnimation>();
		public List<BloodBarEffectLabelAnimation> _effectLabelList = new List<BloodBarEffectLabelAnimation>();

		public BloodBar()
		{

		}

		public override void ConstructFromResource()
		{
			base.ConstructFromResource();
			Awake();
			// base.ConstructFromResource has already run ConstructFromXML, so the child fields are
			// bound by now; the matching Remove is in OnDestroy, which Dispose reaches.
			Timers.inst.AddUpdate(BattleUpdate);
		}

		public override void Dispose()
		{
			OnDestroy();
			base.Dispose();
		}

		private void OnDestroy()
		{
			Timers.inst.Remove(BattleUpdate);
			foreach (var animation in _list)
			{
				animation.OnDestroy();
			}
			foreach(var animation in _effectLabelList)
			{
				animation.OnDestroy();
			}
			_list.Clear();
			_effectLabelList.Clear();
		}

		/// <summary>
		/// Same teardown as OnDestroy, but the frame timer stays registered, so the bar can be
		/// reused for the next round.
		/// </summary>
		public void prepareRound()
		{
			foreach (var animation in _list)
			{
				animation.OnDestroy();
			}
			foreach (var animation in _effectLabelList)
			{
				animation.OnDestroy();
			}
			_list.Clear();
			_effectLabelList.Clear();
		}

        void BattleUpdate(object param = null)
        {
			foreach(var animation in _list)
            {
				animation.UpdateXY();
            }
        }

		private void Awake()
		{
		}

		/// <summary>
		/// 播放受击动画
		/// </summary>
		public void PlayDamgeAnimation(int damage, bool isMaxDamageLevel, string heroType)
		{
			// Added to _list before playing, so the next BattleUpdate already moves it.
			var animation = new BloodBarAnimation(this);
			_list.Add(animation);
			animation.PlayDamgeAnimation(damage, isMaxDamageLevel, heroType);
		}

		public void PlayEffectLabelAnimation(string title)
		{
			var animation = new BloodBarEffectLabelAnimation(this);
			_effectLabelList.Add(animation);
			animation.PlayDamgeAnimation(title, "other");
		}

        /// <summary>
        /// 血量增加
        /// </summary>
        public void PlayHPEffectLabelAnimation(int hp)
        {
            var animation = new BloodBarEffectLabelAnimation(this);
            _effectLabelList.Add(animation);
            // For hp 25 the label text is "+25", shown on the controller's "hp" page;
            // PlayEffectLabelAnimation uses the "other" page instead.
            animation.PlayDamgeAnimation("+"+hp, "hp");
        }
		public static BloodBar CreateInstance()
		{
			return (BloodBar)UIPackage.CreateObject("Battle", "BloodBar");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			status = GetControllerAt(0);
			this.iconStatus = this.GetControllerAt(1);
			this.bg1 = (GImage)this.GetChildAt(0);
			this.bg = (GImage)this.GetChildAt(2);
			this.healthIcon = (GImage)this.GetChildAt(4);
			this.buffNode = (GComponent)this.GetChildAt(5);
			this.bossIconBg = (GImage)this.GetChildAt(6);
			this.bossIcon = (GLoader)this.GetChildAt(7);
		}
	}
}
