using System.Collections.Generic;

public class ArmorInstanceData : EquipmentInstanceData, IReloadData
{
    public ArmorInstanceData() : base()
    {

    }

    /// <summary>
    /// By ReloadData, The DB data is set to variables within the data class.
    /// </summary>
    /// <param name="data"></param>
    public override void ReloadData(Dictionary<string, object> data)
    {
        base.ReloadData(data);
        // On empty data, the base reload still runs, but configId, type and equipmentData stay
        // unchanged.
        if (DictionaryConvert.isEmpty(data))
            return;

        // A missing config id becomes 0 and is still looked up.
        configId = DictionaryConvert.intValue(Data, ArmorDataConvert.DB_CONFIG_ID, 0);

        type = EquipmentType.Armor;
        equipmentData = DataHandler<ArmorDataHandler>.Instance.GetConfigData(configId);
    }
}
