/*
 * Builds one ore order from server data. ReloadData merges the update, resolves the order config
 * and its sequence step, and derives Count. It then builds a base request (the ore's key and
 * Count) and base rewards scaled by Count, with an order-point entry appended last. Multiplied
 * copies of the request and rewards hold the same entries scaled by SelectCount. ReloadSelectCount
 * picks that multiplier, and ReloadUnlockData fills UnlockLevel separately.
 */
using System.Collections.Generic;

public class OrderData : IReloadData
{
	private Dictionary<string, object> _data;

	/// <summary>
	/// Starts at 1, so a first ReloadData builds multiplied copies equal to the base values.
	/// </summary>
	private long _selectCount = 1L;

	private List<ObjectKeyCount> _rewards = new List<ObjectKeyCount>();

	private List<ObjectKeyCount> _multiplyRewards = new List<ObjectKeyCount>();

	private ObjectKeyCount _request = new ObjectKeyCount();

	private ObjectKeyCount _multiplyRequest = new ObjectKeyCount();

	public Dictionary<string, object> Data => _data;

	public int Id => OreId;

	public int OreId
	{
		get;
		private set;
	}

	public OrderConfig OrderConfig
	{
		get;
		private set;
	}

	public int UnlockLevel
	{
		get;
		private set;
	}

	public int SequenceId
	{
		get;
		private set;
	}

	public int ValidSequenceId
	{
		get;
		private set;
	}

	public long Count
	{
		get;
		private set;
	}

	public long SelectCount
	{
		get => _selectCount;
		set
		{
			// Only a changed value rescales. Multiplied entry i is rebuilt from base entry i, so
			// both lists must match in length and order; e.g. base 3 with SelectCount 4 gives 12.
			if (_selectCount != value)
			{
				_selectCount = value;
				for (int i = 0; i < _multiplyRewards.Count; i++)
				{
					ObjectKeyCount objectKeyCount = ListConvert.objectValue(_multiplyRewards, i);
					objectKeyCount.Count = ListConvert.objectValue(_rewards, i).Count * _selectCount;
				}
				_multiplyRequest.Count = _request.Count * _selectCount;
			}
		}
	}

	public List<ObjectKeyCount> Rewards => _rewards;

	public List<ObjectKeyCount> MultiplyRewards => _multiplyRewards;

	public ObjectKeyCount Request => _request;

	public ObjectKeyCount MultiplyRequest => _multiplyRequest;

	public int UnlockMantoId
	{
		get
		{
			if (!DataHandler<UnlockSystemDataHandler>.Instance.isSystemUnlocked("ore", ObjectConvert.toString(OreId)))
			{
				return DataHandler<UnlockSystemDataHandler>.Instance.GetUnlockConditionConfig("ore", OreId).MantoId;
			}
			return 0;
		}
	}

	/// <summary>
	/// Checks holdings against the base request only, not the SelectCount-scaled one.
	/// </summary>
	public ServerErrorCode CanCompelte => ConfigHandler<ObjectDataHandler>.Instance.CheckEnough(_request);

	public void ReloadData(Dictionary<string, object> data)
	{
		if (DictionaryConvert.isEmpty(data))
		{
			return;
		}
		// The first dictionary is kept as is; later ones merge into it, so keys absent from an
		// update keep their earlier values.
		if (Data == null)
		{
			_data = data;
		}
		else
		{
			DictionaryConvert.addEntriesFromDictionary(Data, data);
		}
		OreId = DictionaryConvert.intValue(Data, "id", 0);
		OrderConfig = DataHandler<OrderDataHandler>.Instance.GetCacheConfig(OreId);
		SequenceId = DictionaryConvert.intValue(Data, "sequenceId", 0);
		ValidSequenceId = OrderConfig.GetSequenceId(SequenceId);
		// Defaults to 0 when the step has no entry, which zeroes every reward and the request.
		Count = MapFieldConvert.objectValue(OrderConfig.Sequence, ValidSequenceId, 0);
		_rewards.Clear();
		_multiplyRewards.Clear();
		UnitTradeRewardIdConfig oreRewardId = DataHandler<OrderDataHandler>.Instance.GetOreRewardId(OreId);
		foreach (ObjectKeyCount item in ConfigHandler<RewardDataHandler>.Instance.GetRewardData(oreRewardId.RewardId))
		{
			_rewards.Add(new ObjectKeyCount(item.Key, item.Count * Count));
		}
		_rewards.Add(new ObjectKeyCount(ObjectKey.orderPoint, oreRewardId.RewardPoints * Count));
		foreach (ObjectKeyCount reward in _rewards)
		{
			_multiplyRewards.Add(new ObjectKeyCount(reward.Key, reward.Count * _selectCount));
		}
		_request.Key = ConfigHandler<ObjectDataHandler>.Instance.GetObjectConfig("ore", OreId).Key;
		_request.Count = Count;
		_multiplyRequest.Key = _request.Key;
		_multiplyRequest.Count = _request.Count * _selectCount;
	}

	public void ReloadUnlockData()
	{
		UnlockSystemConfig oreSystemConfig = DataHandler<UnlockSystemDataHandler>.Instance.GetUnlockSystemConfig("ore");
		UnlockSystemConfig oreChildConfig = oreSystemConfig.GetChildSystemConfig(OreId.ToString());
		UnlockSystemConfig mantoSystemConfig = DataHandler<UnlockSystemDataHandler>.Instance.GetUnlockSystemConfig("manto");
		UnlockSystemConfig mantoChildConfig = mantoSystemConfig.GetChildSystemConfig(oreChildConfig.UnlockConditionConfig.MantoId.ToString());
		// UnlockLevel keeps its previous value when no manto child config is found.
		if (mantoChildConfig != null)
		{
			UnlockLevel = mantoChildConfig.UnlockConditionConfig.Level;
		}
	}

	public void ReloadSelectCount(int count = 0)
	{
		if (count == 0)
		{
			// Integer division of the cached ore amount by Count, e.g. 25 and 10 give 2; Count
			// must be nonzero on this path.
			SelectCount = DataHandler<OreDataHandler>.Instance.GetCacheData(OreId).count / Count;
		}
		else
		{
			SelectCount = count;
		}
		// A quotient of 0 falls back to 1.
		if (SelectCount == 0)
		{
			SelectCount = 1L;
		}
	}
}
