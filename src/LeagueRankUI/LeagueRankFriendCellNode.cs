/*
 * Draws a compact ranking row, holding a friend's entry, from a LeagueRankUserData. As in the full
 * rank row, a different object assigned to RankUserData triggers ReloadView and the same reference
 * is ignored. ReloadView hides the whole cell when the entry's Data is null or empty. Otherwise it
 * picks the highlight state and fills the avatar, name, cups and team avatars, always from the
 * row's own player data.
 */
using FairyGUI;

namespace LeagueRankUI
{
	/// <summary>
	/// 排行节点
	/// </summary>
	public class LeagueRankFriendCellNode : GComponent
	{
		/// <summary>
		/// 资源数据
		/// </summary>
		private LeagueRankUserData _rankUserData;

		public Controller status;
		public GLoader bgNode;
		public GComponent avatarNode;
		public LeagueRankNameNode nameNode;
		public LeagueRankTeamNode teamNode;
		public GTextField friendsLabel;
		public GComponent cupNode;

		public const string URL = "ui://m27vcfavtqm0nw";

		/// <summary>
		/// 用户数据
		/// </summary>
		/// <value>The league rank user data.</value>
		public LeagueRankUserData RankUserData
		{
			get
			{
				return this._rankUserData;
			}
			set 
			{
				// Reference comparison, so only a different object redraws.
				if (value == this._rankUserData) {
					return;
				}
				this._rankUserData = value;
				this.ReloadView ();
			}
		}
		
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
			
		}
		
		
		/// <summary>
		/// 自定义销毁前处理
		/// </summary>
		private void OnDestroy()
		{
			
		}
		
		/// <summary>
		/// 处理刷新 数据
		/// </summary>
		private void ReloadView ()
		{
			// An empty or missing Data collection hides the cell, and nothing else is touched.
			if(this._rankUserData.Data == null || this._rankUserData.Data.Count == 0)
			{
				this.visible = false;
				return ;
			}
			// Visibility has to be restored here, because an earlier empty entry may have hidden
			// the cell.
			this.visible = true;
			// 我
			if(this._rankUserData.PlayerData.userId == DataHandler<UserDataHandler>.Instance.GameUserData.userId)
			{
				this.status.selectedPage = "isMy";
			}else if(this._rankUserData.IsFriend)
			{
				// 是好友
				this.status.selectedPage = "isFriend";
			}
			else 
			{
				// 普通玩家
				this.status.selectedPage = "normal";
			}

			// 头像
			CommonUI.AvatarNode avatarNode = (CommonUI.AvatarNode)this.avatarNode;
			// The avatar value is converted with 0 as the fallback.
			avatarNode.Reload(this._rankUserData.PlayerData.userId, ObjectConvert.toInt(this._rankUserData.PlayerData.avatar, 0));
			
			// 名字节点
			this.nameNode.ReloadView (this._rankUserData.PlayerData.userLevel, this._rankUserData.PlayerData.userName);
			
			// 积分
			CommonUI.CupNode cupNode = (CommonUI.CupNode)this.cupNode;
			cupNode.countLabel.text = ObjectConvert.toString (this._rankUserData.PlayerData.cup, null);

			// 小队刷新
			int cellIndex = 0;
			// Children are matched to foremen by position: extra children are hidden, and foremen
			// beyond the child count are not shown.
			foreach(CommonUI.ForemanAvatarNode foremanAvatarNode in this.teamNode.GetChildren ())
			{
				if(cellIndex < this._rankUserData.UserTeamForemanDatas.Count)
				{
					foremanAvatarNode.visible = true;
					ForemanData foremanData = this._rankUserData.UserTeamForemanDatas[cellIndex];
					foremanAvatarNode.starNode.list.numItems = foremanData.Grade;
					foremanAvatarNode.avatarIcon.url = foremanData.ConfigData.HeadUrl;
					
				}
				else 
				{
					foremanAvatarNode.visible = false;
				}
				cellIndex ++;
			}
		}

		public static LeagueRankFriendCellNode CreateInstance()
		{
			return (LeagueRankFriendCellNode)UIPackage.CreateObject("LeagueRankUI", "LeagueRankFriendCellNode");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);
			// Controller 0 and children 0 to 5 follow the layout order of the package component.
			this.status = this.GetControllerAt(0);
			this.bgNode = (GLoader)this.GetChildAt(0);
			this.avatarNode = (GComponent)this.GetChildAt(1);
			this.nameNode = (LeagueRankNameNode)this.GetChildAt(2);
			this.teamNode = (LeagueRankTeamNode)this.GetChildAt(3);
			this.friendsLabel = (GTextField)this.GetChildAt(4);
			this.cupNode = (GComponent)this.GetChildAt(5);
		}
	}
}
