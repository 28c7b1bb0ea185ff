using FairyGUI;

namespace EmailUI
{
	public class EmailUIBinder
	{
		/// <summary>
		/// Run before any EmailUI object is created, or objects come out as plain components and the
		/// typed casts fail.
		/// </summary>
		public static void BindAll()
		{
			UIObjectFactory.SetPackageItemExtension(EmailReward1.URL, typeof(EmailReward1));
			UIObjectFactory.SetPackageItemExtension(EmailThankWindowNode.URL, typeof(EmailThankWindowNode));
			UIObjectFactory.SetPackageItemExtension(EmailThanksNode.URL, typeof(EmailThanksNode));
			UIObjectFactory.SetPackageItemExtension(EmailDailyRewardsNode.URL, typeof(EmailDailyRewardsNode));
			UIObjectFactory.SetPackageItemExtension(EmailDeleteFilesNode.URL, typeof(EmailDeleteFilesNode));
			UIObjectFactory.SetPackageItemExtension(EmailDeleteFilesRewardNode.URL, typeof(EmailDeleteFilesRewardNode));
			UIObjectFactory.SetPackageItemExtension(EmailFBRewardNode.URL, typeof(EmailFBRewardNode));
			UIObjectFactory.SetPackageItemExtension(EmailRewardsAnimationNode.URL, typeof(EmailRewardsAnimationNode));
			UIObjectFactory.SetPackageItemExtension(NameNode.URL, typeof(NameNode));
		}
	}
}
