using System.Collections.Generic;

/// <summary>
/// The page of an FAQ topic: Type "list" with its entries, or a picture page (Type names the page)
/// with its Image file.
/// </summary>
public class SubclassConfig
{
	public string Type { get; private set; }

	public List<SubclassListConfig> SubclassList { get; private set; }

	public string Image { get; private set; }

	public SubclassConfig(Dictionary<string, object> config)
	{
		Type = config.stringValue("type");
		Image = config.stringValue("image");
		List<object> list = config.listValue("subclassList");
		if (list != null)
		{
			SubclassList = new List<SubclassListConfig>();
			foreach (object item in list)
			{
				SubclassList.Add(new SubclassListConfig(item.toDictionary()));
			}
		}
	}
}
