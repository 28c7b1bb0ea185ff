using System.Collections.Generic;
using GameHTTP;
using GameLib.NotificationCenter;

/// <summary>
/// The player's mail, the "mail" table: {"main": {mailId: {mailId, isNew, title, content,
/// rewardStatus, rewardList, extraData, mailType}}}. Reading, deleting a mail and taking its
/// rewards go to the server's Mail module; each answer's changeObject is applied and, on success,
/// its notification is posted with the request and the answer.
/// </summary>
public class EmailDataHandler : DataHandler<EmailDataHandler>
{
	public const string WebSocketModuleMail = "Mail";
	public const string WebSocketActionCheckMail = "checkMail";
	public const string WebSocketActionDelMail = "delMail";
	public const string WebSocketActionGetMailReward = "getMailReward";

	public const string CheckMailNotification = "EmailDataCheckMailNotification";
	public const string DelNotification = "EmailDataDelNotification";
	public const string GetMailRewardNotification = "EmailDataGetMailRewardNotification";

	private readonly Dictionary<string, EmailData> _emailDatas = new Dictionary<string, EmailData>();

	protected override void OnInit()
	{
		_tableName = "mail";
	}

	/// <summary>
	/// A mail held already takes the fields that its record brings and keeps the others.
	/// </summary>
	protected override void OnLoadUserData()
	{
		Dictionary<string, object> main = _userData.dictionaryValue("main") ?? new Dictionary<string, object>();
		foreach (string mailId in new List<string>(_emailDatas.Keys))
		{
			if (!main.ContainsKey(mailId))
			{
				_emailDatas.Remove(mailId);
			}
		}
		foreach (KeyValuePair<string, object> kvp in main)
		{
			EmailData data = _emailDatas.objectValue(kvp.Key);
			if (data == null)
			{
				data = new EmailData();
				_emailDatas[kvp.Key] = data;
			}
			data.ReloadData(kvp.Value.toDictionary());
		}
	}

	public EmailData GetEmailData(int mailId)
	{
		return _emailDatas.objectValue(mailId.toString());
	}

	public Dictionary<string, EmailData> GetEmailDatas()
	{
		return _emailDatas;
	}

	/// <summary>
	/// Marks the mail read on the device, so it no longer counts as new.
	/// </summary>
	public void UpdateNewStatus(int mailId)
	{
		Dictionary<string, object> record = _userData.dictionaryValue("main").dictionaryValue(mailId.toString());
		record["isNew"] = false;
		GetEmailData(mailId).ReloadData(record);
		SaveUserData();
	}

	public void WebCheckMail(string mailId)
	{
		WebMail(WebSocketActionCheckMail, mailId, OnWebCheckMail);
	}

	public void WebDelMail(string mailId)
	{
		WebMail(WebSocketActionDelMail, mailId, OnWebDelMail);
	}

	public void WebGetMailReward(string mailId)
	{
		WebMail(WebSocketActionGetMailReward, mailId, OnWebGetMailReward);
	}

	private void WebMail(string action, string mailId, OnResponse onResponse)
	{
		WebSocketRequest request = new WebSocketRequest(WebSocketModuleMail, action, onResponse);
		request.SetParams("mailId", mailId);
		request.RequestStart();
	}

	private void OnWebCheckMail(HTTPRequest request, HTTPMessage response)
	{
		if (SetChangeObject(response))
		{
			NotificationCenter.Default.Post(CheckMailNotification, request, response);
		}
	}

	/// <summary>
	/// A deleted mail leaves the table, on the device too.
	/// </summary>
	private void OnWebDelMail(HTTPRequest request, HTTPMessage response)
	{
		if (SetChangeObject(response))
		{
			string mailId = request.Params.stringValue("mailId");
			_emailDatas.Remove(mailId);
			_userData.dictionaryValue("main").Remove(mailId);
			SaveUserData();
			NotificationCenter.Default.Post(DelNotification, request, response);
		}
	}

	private void OnWebGetMailReward(HTTPRequest request, HTTPMessage response)
	{
		if (SetChangeObject(response))
		{
			NotificationCenter.Default.Post(GetMailRewardNotification, request, response);
		}
	}

	private bool SetChangeObject(HTTPMessage response)
	{
		if (response.ErrorCode != ServerErrorCode.NO_ERROR)
		{
			return false;
		}
		ModuleManager.Instance.SetObjects(response.Data.toDictionary().dictionaryValue("changeObject"));
		return true;
	}
}
