/*
 * Typed access to the package's bounty reward item. CreateInstance builds it from the
 * BattlePrepareUI package, and ConstructFromXML binds two labels and six reward-range cells by
 * child index.
 */
using FairyGUI;

namespace BattlePrepareUI
{
	/// <summary>
	/// The bounty's gold chest: what it may hold at the player's level.
	/// </summary>
	public class BountyRewardInfoNode : GComponent
	{
		public GTextField starLevelLabel;
		public GTextField levelLabel;
		public RewardScopeInfoCellNode goldRange;
		public RewardScopeInfoCellNode dollarRange;
		public RewardScopeInfoCellNode cardRange;
		public RewardScopeInfoCellNode weaponRange;
		public RewardScopeInfoCellNode armorRange;
		public RewardScopeInfoCellNode propRange;
		public const string URL = "ui://0zlwsuklbrind1";

		public static BountyRewardInfoNode CreateInstance()
		{
			// The cast throws unless BattlePrepareUIBinder.BindAll has registered this URL.
			return (BountyRewardInfoNode)UIPackage.CreateObject("BattlePrepareUI", "BountyRewardInfoNode");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);
			// The indices follow the child order in the package layout. A reordered layout throws
			// on a mismatched cast, or silently swaps fields of the same type.
			this.starLevelLabel = (GTextField)this.GetChildAt(0);
			this.levelLabel = (GTextField)this.GetChildAt(1);
			this.goldRange = (RewardScopeInfoCellNode)this.GetChildAt(2);
			this.dollarRange = (RewardScopeInfoCellNode)this.GetChildAt(3);
			this.cardRange = (RewardScopeInfoCellNode)this.GetChildAt(4);
			this.weaponRange = (RewardScopeInfoCellNode)this.GetChildAt(5);
			this.armorRange = (RewardScopeInfoCellNode)this.GetChildAt(6);
			this.propRange = (RewardScopeInfoCellNode)this.GetChildAt(7);
		}
	}
}
