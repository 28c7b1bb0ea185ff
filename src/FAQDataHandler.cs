/*
 * Reads faq.json into the list of topics and keeps the subclass map as it is; each
 * GetSubclassConfig call builds a new page object from that topic id's entry.
 */
using System.Collections.Generic;

/// <summary>
/// The FAQ (faq.json): {"superclass": [topics {id, title}], "subclass": {topic id: its page}}.
/// </summary>
public class FAQDataHandler : ConfigHandler<FAQDataHandler>
{
	public List<SuperclassConfig> SuperclassList { get; private set; }

	private Dictionary<string, object> _subclass;

	protected override void OnInit()
	{
		_configRelativeURL = "faq.json";
	}

	protected override void OnLoadConfig()
	{
		SuperclassList = new List<SuperclassConfig>();
		// A missing superclass list leaves the topic list empty rather than null.
		foreach (object item in _config.listValue("superclass", new List<object>()))
		{
			SuperclassList.Add(new SuperclassConfig(item.toDictionary()));
		}
		_subclass = _config.dictionaryValue("subclass");
	}

	public SubclassConfig GetSubclassConfig(int id)
	{
		return new SubclassConfig(_subclass.dictionaryValue(id.toString()));
	}
}
