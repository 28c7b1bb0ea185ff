/*
 * Lays out one side's hero panel: the health bar, the winner badge, and a row of buff icons inside
 * the bar's buffNode. Buff icons are pooled in _buffList, which Awake creates. addBuff reuses a
 * hidden icon or creates a new one, and resetBuff or resetAllBuff hide icons again unless they are
 * paused. locationType picks the winner badge page and the direction the buff row grows, and
 * ReloadNodeView uses it with the boss flag to pick the panel layout.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace Battle
{
	/// <summary>
	/// 左方和右方英雄节点
	/// </summary>
	public class HeroNode : GComponent
	{
		public const float GreenPercent = 1f;
		public const float OrangePercent = 0.6666667f;
		public const float RedPercent = 0.33333334f;
		private Vector2 _winnerOriginalXY;
		public BattleInput battleInput;
		public BattleNode battleNode;

		public Controller status;
		public EquipmentSkillIconListNode propIconListNode;
		public HeroAnimeNode leftAnimeNode;
		public HeroAnimeNode rightAnimeNode;
		public WinnerNode winnerNode;
		public GGraph damagePointNode;
		public BloodBar bloodBar;

		public const string URL = "ui://14mji3uqjla3b";

		private string _locationType;

		/// <summary>
		/// 播放左方胜利动画
		/// </summary>
		public void PlayLeftWinnerAnimation()
		{
		}

		private void PlayMoveBageNodeAnimation()
		{
		}

		private void MoveBageNodeEnd()
		{
			battleNode.ReloadBadge();
		}

		/// <summary>
		/// 播放右方胜利动画
		/// </summary>
		public void PlayRightWinnerAnimation()
		{
			winnerNode.visible = true;
		}

		public string locationType
		{
			get
			{
				return _locationType;
			}
			set
			{
				// Setting the same side again does nothing, so the badge page is only written on a
				// change.
				if (_locationType == value)
				{
					return;
				}
				_locationType = value;
				if (_locationType == Lowercase.Right)
				{
					winnerNode.status.selectedPage = "notIcon";
				}
				else
				{
					winnerNode.status.selectedPage = "hadIcon";
				}
			}
		}

		private void initBuffList()
        {
            _buffList = new System.Collections.Generic.List<BuffAniNode>();
        }
		public void addBuff(int skillId, string buffType, float duration)
        {
            // Hidden icons act as a free pool; a new one is created and parented only when none is
            // hidden.
            var buff = _buffList.Find(x => !x.visible);
            if(buff == null)
            {
                buff = BuffAniNode.CreateInstance();
                bloodBar.buffNode.AddChild(buff);
                _buffList.Add(buff);
            }
            buff.visible = true;
            buff.skillId = skillId;
            // Zero mask height is the start of the fill that PlayAni tweens to full size.
            buff.mask.size = new Vector2(buff.actualWidth, 0f);
			buff.buffNode.buffStatus.selectedPage = buffType;

			// The fill starts only after the intro transition completes.
			buff.animation.Play(()=>
			{
				buff.PlayAni(duration);
			});

            // Layout is recomputed only here, each time a buff is added.
            reloadBuffView();
        }

        private void reloadBuffView()
        {
            // The right side packs visible icons from the right edge leftwards with 10-unit gaps:
            // for a 200-wide row and 40-wide icons, x is 160, then 110, then 60. The left side
            // packs from 0 rightwards: 0, 50, 100.
            if (locationType == Lowercase.Right)
            {
                var startX = bloodBar.buffNode.actualWidth;
                foreach(var buff in _buffList)
                {
                    if (!buff.visible)
                        continue;
                    buff.x = startX - buff.actualWidth;
                    startX = startX - 10 - buff.actualWidth;
                }
            } else
            {
                var startX = 0f;
                foreach (var buff in _buffList)
                {
                    if (!buff.visible)
                        continue;
                    buff.x = startX;
                    startX = startX + buff.actualWidth + 10;
                }
            }
        }

        private System.Collections.Generic.List<BuffAniNode> _buffList;
        public void BuffStop(int skillId)
		{
            // Find returns the first icon with this skill id.
            var buff = _buffList.Find(x => x.skillId == skillId);
            if (buff == null || buff.displayObject.gameObject == null)
                return;
            buff.StopAni();
            buff.pause = true;
        }
        public void BuffRestore(int skillId)
        {
            var buff = _buffList.Find(x => x.skillId == skillId);
            if (buff == null || buff.displayObject.gameObject == null)
                return;
            buff.RestoreAni();
            buff.pause = false;
        }
        public void resetBuff(int skillId)
        {
            var buff = _buffList.Find(x => x.skillId == skillId);
            ReloadViewData(buff);
        }

        public void resetAllBuff()
        {
            foreach(var buff in _buffList)
            {
                ReloadViewData(buff);
            }
        }

        private void ReloadViewData(BuffAniNode node)
        {
            if (node == null)
                return;
			// Paused icons stay shown. Others are hidden, which puts them back in addBuff's pool,
			// and their skill id is cleared to 0.
			if (node.displayObject.gameObject != null && node.visible && !node.pause)
            {
                node.visible = false;
                node.skillId = 0;
            }
        }

        public override void ConstructFromResource()
		{
			base.ConstructFromResource();
			// base.ConstructFromResource has already bound the children, so Awake can read
			// winnerNode's position.
			Awake();
		}

		public override void Dispose()
		{
			OnDestroy();
			base.Dispose();
		}

		private void OnDestroy()
        {
            _buffList.Clear();
            _buffList = null;
			battleInput = null;
			battleNode = null;
		}

		private void Awake()
        {
			_winnerOriginalXY = winnerNode.xy;
            initBuffList();
		}

        public void UpdateHealth(int health, int maxHealth)
		{
			bloodBar.value = health;
			bloodBar.max = maxHealth;
			// Thresholds: 70/100 = 0.7 is green, 50/100 = 0.5 is orange, and 30/100 = 0.3 is red.
			// With maxHealth 0, a positive health gives infinity and shows green, while 0/0 gives
			// NaN, which fails both tests and shows red.
			float per = (float)health / (float)maxHealth * 1.0f;
			if (per >= HeroNode.OrangePercent)
			{
				bloodBar.status.selectedPage = "green";
			}
			else if (per >= HeroNode.RedPercent && per < HeroNode.OrangePercent)
			{
				bloodBar.status.selectedPage = "orange";
			}
			else
			{
				bloodBar.status.selectedPage = "red";
			}
        }

		private void ReloadWinnerNodeView()
		{
			winnerNode.visible = false;
			// Puts the badge back at the position recorded in Awake; WinnerNode.ReloadView then
			// resets its own children the same way.
			winnerNode.xy = this._winnerOriginalXY;
			winnerNode.ReloadView();
		}

		public void ReloadNodeView(HeroInstanceData heroData)
		{
			ReloadWinnerNodeView();
			// The panel page combines the boss flag with the side, and the bar's icon page shows
			// either the boss icon or the health icon.
			if (heroData.isBoss)
			{
				if (locationType == Lowercase.Right)
				{
					this.status.selectedPage = "bossRight";
				}
				else
				{
					this.status.selectedPage = "bossLeft";
				}
				bloodBar.iconStatus.selectedPage = "boss";
			}
			else
			{
				if (locationType == Lowercase.Right)
				{
					this.status.selectedPage = "normalRight";
				}
				else
				{
					this.status.selectedPage = "normalLeft";
				}
				bloodBar.iconStatus.selectedPage = "hp";
			}
		}

		public static HeroNode CreateInstance()
		{
			return (HeroNode)UIPackage.CreateObject("Battle", "HeroNode");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			status = GetControllerAt(0);
			propIconListNode = (EquipmentSkillIconListNode)GetChildAt(0);
			leftAnimeNode = (HeroAnimeNode)GetChildAt(1);
			rightAnimeNode = (HeroAnimeNode)GetChildAt(2);
			winnerNode = (WinnerNode)GetChildAt(3);
			damagePointNode = (GGraph)GetChildAt(4);
			bloodBar = (BloodBar)GetChildAt(5);
		}
	}
}
