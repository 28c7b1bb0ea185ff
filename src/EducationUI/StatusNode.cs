/*
 * Keeps the status bar in step with the user and resource data. ConstructFromResource calls Awake,
 * which subscribes to both reload notifications and fills the fields once; Dispose removes the
 * subscriptions. _level remembers the last level shown, so that only a rise plays the level-up
 * effect.
 */
using FairyGUI;
using GameLib.NotificationCenter;

namespace EducationUI
{
	/// <summary>
	/// The main screen's status bar: the player's name, level and exp, gold and dollar, refreshed as
	/// the user and resource data reload. A level that rises plays the level-up effect.
	/// </summary>
	public class StatusNode : GComponent
	{
		/// <summary>
		/// 0 means no level has been shown yet, so the first load never plays the effect.
		/// </summary>
		private int _level;

		public GTextField userName;
		public UserAvatarNode userAvatar;
		public ExpProgressNode expNode;
		public ResourceNode gold;
		public ResourceNode dollar;

		public const string URL = "ui://i5c3g3lsstat0";

		public override void ConstructFromResource()
		{
			base.ConstructFromResource();
			// Runs after base construction, so the child fields read in ConstructFromXML are
			// already set when the first reload uses them.
			Awake();
		}

		public override void Dispose()
		{
			// Unregistering before base.Dispose stops reload notifications from reaching this node
			// after it is gone.
			NotificationCenter.Default.RemoveRegister(this);
			base.Dispose();
		}

		private void Awake()
		{
			NotificationCenter.Default.Register(UserDataHandler.DataReload, this, msg => ReloadUser());
			NotificationCenter.Default.Register(ResourceDataHandler.DataReload, this, msg => ReloadResources());
			ReloadUser();
			ReloadResources();
		}

		private void ReloadUser()
		{
			GameUserData user = DataHandler<UserDataHandler>.Instance.GameUserData;
			userName.text = user.userName;
			expNode.levelLabel.text = user.userLevel.ToString();
			// With _level 5 and a new level of 6 the animation plays; an equal or lower level, or
			// the first load with _level 0, does not.
			if (_level != 0 && user.userLevel > _level)
			{
				expNode.PlayLevelUpAnimation();
			}
			_level = user.userLevel;
		}

		private void ReloadResources()
		{
			ResourceDataHandler resources = DataHandler<ResourceDataHandler>.Instance;
			gold.ResourceData = resources.GetCacheData(ResourceType.Gold);
			dollar.ResourceData = resources.GetCacheData(ResourceType.Dollar);
			ResourceData exp = resources.GetCacheData(ResourceType.Exp);
			// If exp is missing from the cache, the exp text keeps its previous value.
			if (exp != null)
			{
				expNode.expCount.text = exp.ShowCount.toMPString();
			}
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			userName = (GTextField)GetChild("userName");
			userAvatar = (UserAvatarNode)GetChild("userAvatar");
			expNode = (ExpProgressNode)GetChild("expNode");
			gold = (ResourceNode)GetChild("gold");
			dollar = (ResourceNode)GetChild("dollar");
		}
	}
}
