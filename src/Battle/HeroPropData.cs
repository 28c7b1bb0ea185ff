/*
 * Tracks how many of each battle prop a hero still has. preloadConfig seeds the counts from
 * per-player config entries, and getPropData consumes one use and returns that prop's data. The
 * remaining-count property and the random picker both read the same dictionary.
 */
using System.Collections.Generic;

namespace Battle
{
    public class HeroPropData
    {
        private Dictionary<PropType, int> _propCounts;

        public HeroPropData()
        {
            _propCounts = new Dictionary<PropType, int>();
        }

        public void preloadConfig(List<Dictionary<string, object>> param)
        {
            // Each entry's propConfig name sets that prop type's count to exactly 1. The count is
            // assigned, not added, so two entries naming the same prop still give a count of 1.
            _propCounts.Clear();
            foreach (Dictionary<string, object> playerTypeData in param)
            {
                Dictionary<string, object> propConfig = DictionaryConvert.dictionaryValue(playerTypeData, "propConfig");

                PropType propType = BattlePropData.getPropType(DictionaryConvert.stringValue(propConfig, "name"));
                _propCounts[propType] = 1;
            }
        }

        public void startGame()
        {

        }

        public BattlePropData getPropData(PropType propType)
        {
            int count = 0;
            _propCounts.TryGetValue(propType, out count);
            // A missing or exhausted type returns null and leaves the counts unchanged. Otherwise
            // one use is removed, so a count of 1 serves one call and the next call returns null.
            if (count <= 0)
            {
                return null;
            }
            count--;
            _propCounts[propType] = count;
            return DataUtils.Instance.getPropData(propType);
        }

        public int getRemainPropCount
        {
            get
            {
                int propCount = 0;

                foreach (KeyValuePair<PropType, int> pair in _propCounts)
                {
                    propCount += pair.Value;
                }
                return propCount;
            }
        }

        public PropType getRemainRandomPropType()
        {
            List<PropType> remainPropTypeList = new List<PropType>();
            foreach (KeyValuePair<PropType, int> pair in _propCounts)
            {
                if (pair.Value > 0)
                {
                    remainPropTypeList.Add(pair.Key);
                }
            }

            // Only types with a positive count are candidates; with none left, the result is
            // PropType.None.
            if (remainPropTypeList.Count == 0)
            {
                return PropType.None;
            }
            return remainPropTypeList[IntConvert.toWDRandomIndex(remainPropTypeList.Count)];
        }
    }
}
