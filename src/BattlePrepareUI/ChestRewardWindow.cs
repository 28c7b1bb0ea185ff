/*
 * Shows the rewards of a chest in a slot: its level, its gold range and its weapon, armor and prop
 * grade ranges from the chest type config. Unlike the bounty popup, the level comes from the slot
 * data rather than the user, and only gold is read from the resource entries. Closing hides the
 * window immediately and then disposes it.
 */
namespace BattlePrepareUI
{
    public class ChestRewardWindow : PopupWindow<ChestRewardNode>
    {
        private int _chestId;
        private ChestSlotData _chestSlotData;
        public ChestRewardWindow(int chestId, ChestSlotData chestSlotData)
        {
            _chestId = chestId;
            _chestSlotData = chestSlotData;
            PackageName = "BattlePrepareUI";
            ResourceName = "ChestRewardNode";
        }

        protected override void OnInit()
        {
            base.OnInit();
            // The node receives the slot itself, not just the values shown here.
            _mainNode.SlotData = _chestSlotData;
            _mainNode.starLevelLabel.text = _chestSlotData.ChestLevel.ToString();
            _mainNode.levelLabel.text = string.Format("LV.{0}", _chestSlotData.ChestLevel);
            var gradeRangeKeyCount = ConfigHandler<ChestTypeDataHandler>.Instance.GetGradeRangeKeyCount(_chestId);
            var rangeKeyCounts = ConfigHandler<ChestTypeDataHandler>.Instance.GetResourceRangeKeyCount(_chestId);
            // Read in pairs as in BountyInfoWindow: entry i gives the key and lower bound, and i +
            // 1 gives the upper bound. Only the gold pair is used.
            for (var i = 0; i < rangeKeyCounts.Count; i+=2)
            {
                if (rangeKeyCounts[i].key == "resourceGold")
                {
                    _mainNode.goldRange.Reload(rangeKeyCounts[i].count, rangeKeyCounts[i + 1].count);
                }
            }
            _mainNode.weaponRange.Reload(DictionaryConvert.intValue(gradeRangeKeyCount, "weaponMinGrade"),
                DictionaryConvert.intValue(gradeRangeKeyCount, "weaponMaxGrade"));
            _mainNode.armorRange.Reload(DictionaryConvert.intValue(gradeRangeKeyCount, "armorMinGrade"),
                DictionaryConvert.intValue(gradeRangeKeyCount, "armorMaxGrade"));
            _mainNode.propRange.Reload(DictionaryConvert.intValue(gradeRangeKeyCount, "propMinGrade"),
                DictionaryConvert.intValue(gradeRangeKeyCount, "propMaxGrade"));
        }

        /// <summary>
        /// The window closes as a popup (GRoot.HidePopup); once hidden it is disposed, so the
        /// node's timers and listeners stop with it.
        /// </summary>
        protected override void CloseAndDispose()
        {
            HideImmediately();
            Dispose();
        }

        public override void Dispose()
        {
            base.Dispose();
        }
    }
}
