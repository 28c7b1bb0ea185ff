using System.Collections.Generic;

/// <summary>
/// The player's cowboy pieces, the "cowboyPiece" table: {"main": {id: {id, count, composeCount: the
/// pieces a cowboy is composed of}}}. So far only what the main screen's side entries ask.
/// </summary>
public class CowboyPieceDataHandler : DataHandler<CowboyPieceDataHandler>
{
	protected override void OnInit()
	{
		_tableName = "cowboyPiece";
	}

	/// <summary>
	/// The player holds enough pieces of a cowboy to compose it.
	/// </summary>
	public bool hadCanComposePiece()
	{
		foreach (KeyValuePair<string, object> kvp in _userData.dictionaryValue("main") ?? new Dictionary<string, object>())
		{
			Dictionary<string, object> piece = kvp.Value.toDictionary();
			if (piece.intValue("composeCount") > 0 && piece.longValue("count") >= piece.intValue("composeCount"))
				return true;
		}
		return false;
	}
}
