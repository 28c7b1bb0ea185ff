using System.Collections.Generic;

/// <summary>
/// One mail of the player's "mail" table: its texts, whether it is unread, its rewards and whether
/// they are still to be taken (rewardStatus), the extra data its kind of mail carries and that kind
/// (mailType, the server's MailType). A record changes the fields it holds.
/// </summary>
public class EmailData
{
	public int mailId { get; private set; }

	public bool isNew { get; private set; }

	public string title { get; private set; }

	public string content { get; private set; }

	public bool rewardStatus { get; set; }

	public List<ObjectKeyCount> rewardList { get; private set; }

	public Dictionary<string, object> extraData { get; private set; }

	public int mailType { get; private set; }

	public void ReloadData(Dictionary<string, object> data)
	{
		mailId = data.intValue("mailId", mailId);
		isNew = data.boolValue("isNew", isNew);
		title = data.stringValue("title", title);
		content = data.stringValue("content", content);
		rewardStatus = data.boolValue("rewardStatus", rewardStatus);
		List<object> rewards = data.listValue("rewardList");
		if (rewards != null || rewardList == null)
		{
			rewardList = new List<ObjectKeyCount>();
			foreach (object reward in rewards ?? new List<object>())
			{
				rewardList.Add(new ObjectKeyCount(reward.toDictionary()));
			}
		}
		extraData = data.dictionaryValue("extraData", extraData);
		mailType = data.intValue("mailType", mailType);
	}
}
