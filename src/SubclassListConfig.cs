using System.Collections.Generic;

/// <summary>
/// One entry of an FAQ topic's list: a question and its answer.
/// </summary>
public class SubclassListConfig
{
	public string Title { get; private set; }

	public string Content { get; private set; }

	public SubclassListConfig(Dictionary<string, object> config)
	{
		Title = config.stringValue("title");
		Content = config.stringValue("content");
	}
}
