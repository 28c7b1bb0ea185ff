using System.Collections.Generic;

/// <summary>
/// An FAQ topic of the FAQ window's list: its id and title.
/// </summary>
public class SuperclassConfig
{
	public int Id { get; private set; }

	public string Title { get; private set; }

	public SuperclassConfig(Dictionary<string, object> config)
	{
		Id = config.intValue("id");
		Title = config.stringValue("title");
	}
}
