using System.Collections.Generic;
using Google.Protobuf.Collections;

/// <summary>
/// An ore's order: {"sequence": {sequenceId: ore count}}. The orders of an ore ask the counts of its
/// sequence one after another and then stay at the last.
/// </summary>
public class OrderConfig
{
	public int Id { get; private set; }

	public MapField<int, long> Sequence { get; private set; }

	public void ReloadConfig(Dictionary<string, object> config)
	{
		Id = config.intValue("id");
		Sequence = new MapField<int, long>();
		foreach (KeyValuePair<string, object> kvp in config.dictionaryValue("sequence") ?? new Dictionary<string, object>())
		{
			Sequence[kvp.Key.toInt()] = kvp.Value.toLong();
		}
	}

	/// <summary>
	/// The sequence id itself where the sequence holds it, else its last id.
	/// </summary>
	public int GetSequenceId(int sequenceId)
	{
		if (Sequence.ContainsKey(sequenceId))
			return sequenceId;
		int last = 0;
		foreach (int id in Sequence.Keys)
		{
			if (id > last)
				last = id;
		}
		return last;
	}
}
