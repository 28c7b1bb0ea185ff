/*
 * Holds one trade section slot parsed from server data. ReloadData merges the update into Data and
 * reads the ids, cooldown time and trade item list. It rebuilds RequestList and the summed rewards
 * from that list. It then uses the current order set's super-trade multiple to decide whether to
 * call ViewMessage or AddViewMessage for this section's "SuperTradeDisappear" entry. Visibility
 * and completion are computed on read from these fields and the NTP clock.
 */
using System;
using System.Collections.Generic;
using GameLib;
using GameLib.NotificationCenter;
using GameLibCore;

public class OrderSectionData
{
    private List<ObjectKeyCount> _rewards = new List<ObjectKeyCount>();

    public Dictionary<string, object> Data { get; private set; }

    public int Id { get; private set; }

    public int ConfigId { get; private set; }

    public int Cooldown { get; private set; }

    public List<object> TradeItemList { get; private set; }

    public List<ObjectKeyCount> RequestList { get; private set; }

    public int SuperTradeMultiple { get; private set; }

    public int SuperTradeRemainingTime => DataHandler<OrderSectionDataHandler>.Instance.SuperTradeEndTime - NTPManger.Instance.time;

    public bool Visible => HasTrade || IsCooldowning;

    public bool HasTrade => ConfigId != 0 && !ListConvert.isEmpty(TradeItemList);

    /// <summary>
    /// Cooldown is compared with the NTP time, so it holds an end time, not a duration.
    /// </summary>
    public bool IsCooldowning => Cooldown > NTPManger.Instance.time;

    public ServerErrorCode CanCompelte
    {
        get
        {
            // No trade or a null request list both report OBJECT_NOT_ENOUGH before holdings are
            // checked.
            if (!HasTrade)
            {
                return ServerErrorCode.OBJECT_NOT_ENOUGH;
            }
            List<ObjectKeyCount> requestList = RequestList;
            if (ObjectConvert.isNull(requestList))
            {
                return ServerErrorCode.OBJECT_NOT_ENOUGH;
            }
            return ConfigHandler<ObjectDataHandler>.Instance.CheckEnough(requestList);
        }
    }

    public List<ObjectKeyCount> rewards => _rewards;

    public void ReloadData(Dictionary<string, object> data)
    {
        if (DictionaryConvert.isEmpty(data))
        {
            return;
        }
        if (Data == null)
        {
            Data = data;
        }
        else
        {
            DictionaryConvert.addEntriesFromDictionary(Data, data);
        }
        Id = DictionaryConvert.intValue(Data, "id", 0);
        ConfigId = DictionaryConvert.intValue(Data, "tradeConfigId", 0);
        Cooldown = DictionaryConvert.intValue(Data, "cooldown", 0);
        TradeItemList = DictionaryConvert.listValue(Data, "list", null);
        // Created once, then cleared and refilled, so the same list instance survives reloads.
        if (RequestList == null)
        {
            RequestList = new List<ObjectKeyCount>();
        }
        RequestList.Clear();
        _rewards.Clear();
        if (!ListConvert.isEmpty(TradeItemList))
        {
            foreach (object TradeItem in TradeItemList)
            {
                ObjectKeyCount objectKeyCount = new ObjectKeyCount(ObjectConvert.toDictionary(TradeItem));
                RequestList.Add(objectKeyCount);
                // Each request item adds its reward value into _rewards, which is why that list is
                // cleared first.
                DataHandler<OrderSectionDataHandler>.Instance.GetTradeRewardValue(objectKeyCount.Key, objectKeyCount.Count, _rewards);
            }
        }
        OrderSetConfig currentOrderSetConfig = DataHandler<OrderSectionDataHandler>.Instance.GetCurrentOrderSetConfig();
        SuperTradeMultiple = currentOrderSetConfig.SuperTradeMultiple;
        // A multiple of 1 or less, or no trade config, takes the ViewMessage branch. Otherwise
        // AddViewMessage runs only while super-trade time remains, and nothing is called once it
        // has run out.
        if (SuperTradeMultiple <= 1 || ConfigId == 0)
        {
            DataHandler<MessageDataHandler>.Instance.ViewMessage("SuperTradeDisappear", ObjectConvert.toString(Id));
        }
        else if (SuperTradeRemainingTime > 0)
        {
            DataHandler<MessageDataHandler>.Instance.AddViewMessage("SuperTradeDisappear", ObjectConvert.toString(Id));
        }
    }
}
