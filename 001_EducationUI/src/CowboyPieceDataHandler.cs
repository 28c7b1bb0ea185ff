using System.Collections.Generic;

/// <summary>
/// The player's cowboy pieces, the "cowboyPiece" table: {"main": {id: CowboyPieceData record}}. So
/// far only what the main screen's side entries and the piece guide ask.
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
			if (new CowboyPieceData(kvp.Value.toDictionary()).CanCompose)
				return true;
		}
		return false;
	}

	/// <summary>
	/// The player's pieces in the table's order.
	/// </summary>
	public List<CowboyPieceData> getCowboyPieceDatas()
	{
		List<CowboyPieceData> pieces = new List<CowboyPieceData>();
		foreach (KeyValuePair<string, object> kvp in _userData.dictionaryValue("main") ?? new Dictionary<string, object>())
			pieces.Add(new CowboyPieceData(kvp.Value.toDictionary()));
		return pieces;
	}
}
