/*
 * Fills a bounty reward popup for one chest type: the player's level and the ranges of gold,
 * dollars, and weapon, armor and prop grades the chest can give. All values are read in OnInit
 * from the current user data and from the chest type config for the id given to the constructor.
 */
namespace BattlePrepareUI
{
    public class BountyInfoWindow : PopupWindow<BountyRewardInfoNode>
    {
        private int _chestId;
        public BountyInfoWindow(int chestId)
        {
            _chestId = chestId;
            PackageName = "BattlePrepareUI";
            ResourceName = "BountyRewardInfoNode";
        }

        protected override void OnInit()
        {
            base.OnInit();
            var userLevel = DataHandler<UserDataHandler>.Instance.GameUserData.userLevel;
            _mainNode.starLevelLabel.text = userLevel.ToString();
            _mainNode.levelLabel.text = string.Format("LV.{0}", userLevel);
            var gradeRangeKeyCount = ConfigHandler<ChestTypeDataHandler>.Instance.GetGradeRangeKeyCount(_chestId);
            var rangeKeyCounts = ConfigHandler<ChestTypeDataHandler>.Instance.GetResourceRangeKeyCount(_chestId);
            // Resource entries are read two at a time: entry i names the resource and gives the
            // lower bound, and entry i + 1 gives the upper bound. For example, [gold 10, gold 50]
            // reloads the gold range with 10 and 50. Keys other than gold and dollar are skipped.
            for (var i = 0; i < rangeKeyCounts.Count; i+=2)
            {
                if (rangeKeyCounts[i].key == "resourceGold")
                {
                    _mainNode.goldRange.Reload(rangeKeyCounts[i].count, rangeKeyCounts[i + 1].count);
                }
                if (rangeKeyCounts[i].key == "resourceDollar")
                {
                    _mainNode.dollarRange.Reload(rangeKeyCounts[i].count, rangeKeyCounts[i + 1].count);
                }
            }
            // The card range is reloaded with no values from the config.
            _mainNode.cardRange.Reload();
            _mainNode.weaponRange.Reload(DictionaryConvert.intValue(gradeRangeKeyCount, "weaponMinGrade"),
                DictionaryConvert.intValue(gradeRangeKeyCount, "weaponMaxGrade"));
            _mainNode.armorRange.Reload(DictionaryConvert.intValue(gradeRangeKeyCount, "armorMinGrade"),
                DictionaryConvert.intValue(gradeRangeKeyCount, "armorMaxGrade"));
            _mainNode.propRange.Reload(DictionaryConvert.intValue(gradeRangeKeyCount, "propMinGrade"),
                DictionaryConvert.intValue(gradeRangeKeyCount, "propMaxGrade"));
        }

        public override void Dispose()
        {
            base.Dispose();
        }
    }
}
