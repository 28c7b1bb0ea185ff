/*
 * Holds one cost entry: an id and a list of object key/count pairs built from config.
 */
using System.Collections.Generic;

public class CostData
{
    public int Id
    {
        get;
        private set;
    }

    public List<ObjectKeyCount> List
    {
        get;
        private set;
    }

    public ObjectKeyCount FirstCost
    {
        get
        {
            return ListConvert.objectValue(List, 0);
        }
    }

    public void ReloadConfig(Dictionary<string, object> config)
    {
        // Each call builds a fresh list and replaces List rather than adding to it. FirstCost
        // reads the element at index 0.
        this.Id = DictionaryConvert.intValue(config, "id", 0);
        List<ObjectKeyCount> objectKeyCountList = new List<ObjectKeyCount>();
        foreach (object item in DictionaryConvert.listValue(config, "list"))
        {
            objectKeyCountList.Add(new ObjectKeyCount(ObjectConvert.toDictionary(item)));
        }
        this.List = objectKeyCountList;
    }
}
