/*
 * Holds reward box progress from partial server updates and mirrors each known key it receives
 * into Data, with SequenceData nested under "sequence". When a sequence arrives, it resolves the
 * current reward through Config.Sequence and prices it, scaling the cost for rare boxes. Every
 * non-empty update then posts a reload notification.
 */
using System.Collections.Generic;
using GameLib.NotificationCenter;
using UnityEngine;

public class RewardBoxData
{
	public RewardBoxConfig Config;

	private int _sequenceIndex;

	private int _sequenceId = 1;

	public Dictionary<string, object> Data
	{
		get;
		private set;
	}

	public Dictionary<string, object> SequenceData
	{
		get;
		private set;
	}

	public RewardPointData PointData
	{
		get;
		private set;
	}

	public int BoxOpenCount
	{
		get;
		private set;
	}

	public int CostPoints
	{
		get;
		private set;
	}

	public int OriginalCostPoints
	{
		get;
		private set;
	}

	public int RewardId
	{
		get;
		private set;
	}

	public int SequenceId
	{
		get;
		private set;
	}

	public int SequenceIndex
	{
		get;
		private set;
	}

	/// <summary>
	/// Every RareInterval-th box is rare, e.g. interval 5 with 4 boxes opened makes the next one
	/// rare; RareInterval must be nonzero.
	/// </summary>
	public bool IsRareBox => (BoxOpenCount + 1) % Config.Sequence.RareInterval == 0;

	public RewardBoxData()
	{
		Data = new Dictionary<string, object>();
		SequenceData = new Dictionary<string, object>();
		// Stored by reference, so later writes to SequenceData show up in Data.
		Data["sequence"] = SequenceData;
		PointData = new RewardPointData();
	}

	public void ReloadData(Dictionary<string, object> data)
	{
		if (DictionaryConvert.isEmpty(data))
		{
			return;
		}
		object value;
		if (data.TryGetValue("pointsCount", out value))
		{
			Data["pointsCount"] = value;
			PointData.ReloadData(ObjectConvert.toLong(value, 0L));
		}
		// Read before the sequence, so the rare check below sees the new count.
		if (data.TryGetValue("boxOpenCount", out value))
		{
			Data["boxOpenCount"] = value;
			BoxOpenCount = ObjectConvert.toInt(value, 0);
		}
		if (data.TryGetValue("sequence", out value))
		{
			Dictionary<string, object> dictionary = ObjectConvert.toDictionary(value);
			object sequenceValue;
			if (dictionary.TryGetValue("sequenceId", out sequenceValue))
			{
				SequenceData["sequenceId"] = sequenceValue;
				SequenceId = ObjectConvert.toInt(sequenceValue, 0);
			}
			if (dictionary.TryGetValue("sequenceIndex", out sequenceValue))
			{
				SequenceData["sequenceIndex"] = sequenceValue;
				SequenceIndex = ObjectConvert.toInt(sequenceValue, 0);
			}
			_sequenceId = SequenceId;
			_sequenceIndex = SequenceIndex;
			// Config must be set by now. The resolved id and index go into private fields, while
			// the public SequenceId and SequenceIndex keep the received values.
			RewardBoxRewardConfig reward = Config.Sequence.GetSequenceIdAndIndex(ref _sequenceId, ref _sequenceIndex);
			RewardId = reward.RewardId;
			// Keeps the cost from before this reload.
			OriginalCostPoints = CostPoints;
			// Rare boxes cost floor(CostPoints × PointRate), e.g. 150 at 0.5 gives 75.
			CostPoints = ((!IsRareBox) ? reward.CostPoints : Mathf.FloorToInt((float)reward.CostPoints * Config.Sequence.PointRate));
		}
		NotificationCenter.Default.Post("OrderRewardBoxDataReload");
	}
}
