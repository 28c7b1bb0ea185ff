/*
 * Draws one row of a league ranking from a LeagueRankUserData. Setting RankUserData to a different
 * object stores it and runs ReloadView; assigning the same reference does nothing. ReloadView
 * picks a highlight for the current player, a friend or anyone else, shows a medal page for ranks
 * 1 to 3 or a number otherwise, and fills the avatar, name, level, cup count and the team's
 * foreman avatars. For the current player it draws from the locally held user data instead of the
 * row's own copy.
 */
using FairyGUI;

namespace LeagueRankUI
{
	/// <summary>
	/// 排行节点
	/// </summary>
	public class LeagueRankCellNode : GComponent
	{
		/// <summary>
		/// 资源数据
		/// </summary>
		private LeagueRankUserData _rankUserData;

		public Controller status;
		public Controller rank;
		public Controller isTop;
		public GLoader bgNode;
		public GTextField rankLabel;
		public GLoader rankIcon;
		public GComponent avatarNode;
		public LeagueRankNameNode nameNode;
		public LeagueRankTeamNode teamNode;
		public GTextField friendsLabel;
		public GComponent cupNode;

		public const string URL = "ui://m27vcfavpr6fnd";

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
				// This is a reference comparison. A new object with equal contents still redraws,
				// but changing the current object and assigning it again does not.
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
			// 用户数据源
			PlayerData userData = this._rankUserData.PlayerData;
			// 我
			if(this._rankUserData.PlayerData.userId == DataHandler<UserDataHandler>.Instance.GameUserData.userId)
			{
				this.status.selectedPage = "isMy";
				// The local user record replaces the row's player data for everything drawn below,
				// so the player's own avatar, name and cups follow local state.
				userData = DataHandler<UserDataHandler>.Instance.GameUserData;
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
			
			// 排名
			if(this._rankUserData.Rank >= 1 && this._rankUserData.Rank <= 3)
			{
				// For example, rank 2 selects page "rank2"; rankLabel is not updated on this
				// branch.
				this.isTop.selectedPage = "YES";
				this.rank.selectedPage = string.Format("rank{0}", this._rankUserData.Rank);
			}
			else 
			{
				this.isTop.selectedPage = "NO";
				// Ranks outside 1 to 3, including 0 or negative values, are shown as plain
				// numbers.
				this.rankLabel.text = ObjectConvert.toString(this._rankUserData.Rank, null);
			}
			
			// 头像
			CommonUI.AvatarNode avatarNode = (CommonUI.AvatarNode)this.avatarNode;
			// The avatar value is converted with 0 as the fallback.
			avatarNode.Reload(userData.userId, ObjectConvert.toInt(userData.avatar, 0));
			
			// 名字节点
			this.nameNode.ReloadView (userData.userLevel, userData.userName);
			
			// 积分
			CommonUI.CupNode cupNode = (CommonUI.CupNode)this.cupNode;
			cupNode.countLabel.text = ObjectConvert.toString (userData.cup, null);

			// 小队刷新
			int cellIndex = 0;
			// Children are matched to foremen by position and must all be ForemanAvatarNode. With
			// three children and two foremen the third child is hidden; foremen beyond the child
			// count are not shown.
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

		public static LeagueRankCellNode CreateInstance()
		{
			return (LeagueRankCellNode)UIPackage.CreateObject("LeagueRankUI", "LeagueRankCellNode");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);
			// Controllers 0 to 2 and children 0 to 7 follow the layout order of the package
			// component.
			this.status = this.GetControllerAt(0);
			this.rank = this.GetControllerAt(1);
			this.isTop = this.GetControllerAt(2);
			this.bgNode = (GLoader)this.GetChildAt(0);
			this.rankLabel = (GTextField)this.GetChildAt(1);
			this.rankIcon = (GLoader)this.GetChildAt(2);
			this.avatarNode = (GComponent)this.GetChildAt(3);
			this.nameNode = (LeagueRankNameNode)this.GetChildAt(4);
			this.teamNode = (LeagueRankTeamNode)this.GetChildAt(5);
			this.friendsLabel = (GTextField)this.GetChildAt(6);
			this.cupNode = (GComponent)this.GetChildAt(7);
		}
	}
}
