using System.Collections.Generic;

/// <summary>
/// Messages the server sends unasked: {module, action, time, data}. The tables a message changes
/// (data.changeObject) reach their handlers as an answer's do.
/// </summary>
public class MessageDataHandler : DataHandler<MessageDataHandler>
{
	public void ReceiveMessage(Dictionary<string, object> message)
	{
		ModuleManager.Instance.SetObjects(message.dictionaryValue("data").dictionaryValue("changeObject"));
	}
}
