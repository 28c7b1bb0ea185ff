using System.Collections.Generic;
using GameLib.NotificationCenter;

/// <summary>
/// The player's cowboy pieces, the "cowboyPiece" table: {"main": {id: CowboyPieceData record}}. So
/// far only what the main screen's side entries and the piece guide ask. DataReload is posted when
/// the table loads.
/// </summary>
public class CowboyPieceDataHandler : DataHandler<CowboyPieceDataHandler>
{
	public const string DataReload = "CowboyPieceDataReload";

	protected override void OnInit()
	{
		_tableName = "cowboyPiece";
	}

	protected override void OnLoadUserData()
	{
		NotificationCenter.Default.Post(DataReload);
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
