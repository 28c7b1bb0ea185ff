using FairyGUI;
using Spine.Unity;

namespace LeagueRankUI
{
	/// <summary>
	/// 排行节点
	/// </summary>
	public class LeagueRankAnimationCellNode : GComponent
	{
		private SkeletonAnimation _ui1Sa;
		private SkeletonAnimation _ui2Sa;
		private SkeletonAnimation _ui3Sa;
		private SkeletonAnimation _ui4Sa;
		private float _tscaleX;
		private float _tscaleY;

		public GGraph effectSaGraph1;
		public GGraph effectSaGraph2;
		public GGraph effectSaGraph3;
		public LeagueRankFriendCellNode cellNode;
		public GGraph effectSaGraph4;

		public const string URL = "ui://m27vcfavqwojo0";

		//-- 重载
		/// <summary>
		/// 创建获勾销毁
		/// </summary>
		public override void ConstructFromResource()
		{
			base.ConstructFromResource();
			this.Awake();
		}
		public override void Dispose()
		{
			this.OnDestroy();
			base.Dispose();
		}
		
		/// <summary>
		/// 自定义调用的生命周期
		/// </summary>
		private void Awake()
		{
			// Ratio of current to authored size, fixed at construction. For example, 720 wide
			// against 640 authored gives 1.125. Later resizes do not update it.
			this._tscaleX = this.actualWidth / sourceWidth;
			this._tscaleY = this.actualHeight / sourceHeight;
		}
		
		
		/// <summary>
		/// 自定义销毁前处理
		/// </summary>
		private void OnDestroy()
		{
			// Drops only the skeleton references; the graphs go with the base dispose.
			this._ui1Sa = null;
			this._ui2Sa = null;
			this._ui3Sa = null;
			this._ui4Sa = null;
		}

		/// <summary>
		/// 播放动画
		/// </summary>
		public void PlayUI1()
		{
			// Each Play call builds a new skeleton into its graph and keeps the reference; PlayUI1 and
			// PlayUI2 first show the graph that their Stop hid. "ui1" plays once on track 0, "ui2"
			// loops, and "ui3" and "ui4" play once.
			this.effectSaGraph1.visible = true;
			this._ui1Sa = Spine.Unity.SkeletonAnimation_Init.getSkeletonAnimationGGraph("eft_ui_223", 2, this.effectSaGraph1);
			this._ui1Sa.setAnimationForTrack (0, "ui1", false, 0f);
		}

		/// <summary>
		/// 停止动画
		/// </summary>
		public void StopPlayUI1()
		{
			// Only hides the holder graph; nothing here clears the track or the stored skeleton.
			this.effectSaGraph1.visible = false;
		}

		/// <summary>
		/// 播放动画
		/// </summary>
		public void PlayUI2()
		{
			this.effectSaGraph2.visible = true;
			this._ui2Sa = Spine.Unity.SkeletonAnimation_Init.getSkeletonAnimationGGraph("eft_ui_223", 2, this.effectSaGraph2);
			this._ui2Sa.setAnimationForTrack (0, "ui2", true, 0f);
		}
		
		/// <summary>
		/// 停止动画
		/// </summary>
		public void StopPlayUI2()
		{
			this.effectSaGraph2.visible = false;
		}

		/// <summary>
		/// 播放动画
		/// </summary>
		public void PlayUI3()
		{
			this._ui3Sa = Spine.Unity.SkeletonAnimation_Init.getSkeletonAnimationGGraph("eft_ui_223", 2, this.effectSaGraph3);
			this._ui3Sa.setAnimationForTrack (0, "ui3", false, 0f);
		}
		
		/// <summary>
		/// 播放动画
		/// </summary>
		public void PlayUI4()
		{
			this._ui4Sa = Spine.Unity.SkeletonAnimation_Init.getSkeletonAnimationGGraph("eft_ui_223", 2, this.effectSaGraph4);
			this._ui4Sa.setAnimationForTrack (0, "ui4", false, 0f);
		}

		/// <summary>
		/// 设置动画缩放
		/// </summary>
		private void SetAdapter(GObject obj)
		{
			// Applies the construction-time ratio to both axes.
			obj.scaleX = _tscaleX;
			obj.scaleY = _tscaleY;
		}

		public static LeagueRankAnimationCellNode CreateInstance()
		{
			return (LeagueRankAnimationCellNode)UIPackage.CreateObject("LeagueRankUI", "LeagueRankAnimationCellNode");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);
			this.effectSaGraph1 = (GGraph)this.GetChildAt(0);
			this.effectSaGraph2 = (GGraph)this.GetChildAt(1);
			this.effectSaGraph3 = (GGraph)this.GetChildAt(2);
			// The row sits between graphs 3 and 4 in child order, so effects 1 to 3 draw beneath
			// it and effect 4 draws above it.
			this.cellNode = (LeagueRankFriendCellNode)this.GetChildAt(3);
			this.effectSaGraph4 = (GGraph)this.GetChildAt(4);
		}
	}
}
