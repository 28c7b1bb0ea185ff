using System.Collections.Generic;

/// <summary>
/// How much the player holds of one food: {id, count}.
/// </summary>
public class FoodData
{
	public int Id { get; private set; }

	public long Count { get; private set; }

	public void ReloadData(Dictionary<string, object> data)
	{
		Id = data.intValue("id", Id);
		Count = data.longValue("count", Count);
	}
}
