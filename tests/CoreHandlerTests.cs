/*
 * Checks handlers without booting the game: chest-type lookups, tables synced through
 * ModuleManager and saved as JSON under persistentDataPath/db, saved tables read back, user
 * defaults, and removing a bundle that failed to load. StatisticTests checks that a statistic key
 * is flagged in PlayerPrefs only on an answer without error. These tests have no setup or
 * teardown, so each writes the files or prefs it reads.
 */
using System.Collections.Generic;
using System.IO;
using GameLib.NotificationCenter;
using Xunit;
using static TestGame;

public class CoreHandlerTests
{

	[Fact]
	public void ChestIdIsTheRowOfThatTypeWhoseLevelRangeHoldsTheLevel()
	{
		var chestTypes = ConfigHandler<ChestTypeDataHandler>.Instance;

		// In silverChest, 10 and 11 fall in different rows, so row 1 ends at 10.
		Assert.Equal(1, chestTypes.GetChestId("silverChest", 10));
		Assert.Equal(2, chestTypes.GetChestId("silverChest", 11));
		Assert.Equal(3, chestTypes.GetChestId("goldChest", 11));
		// A level on a row's bound belongs to that row.
		Assert.Equal(3, chestTypes.GetChestId("goldChest", 31));
		// A level no row holds gives 0.
		Assert.Equal(0, chestTypes.GetChestId("silverChest", 40));
	}

	[Fact]
	public void ChestRewardRangePairsTheMinAndMaxRewardOfEachResource()
	{
		var chestTypes = ConfigHandler<ChestTypeDataHandler>.Instance;

		// Each resource contributes its minimum and then its maximum: gold 100 to 300, dollar 1 to
		// 5.
		List<ObjectKeyCount> range = chestTypes.GetResourceRangeKeyCount(1);
		Dictionary<string, int> grades = chestTypes.GetGradeRangeKeyCount(2);

		Assert.Equal(new[] { "resourceGold:100", "resourceGold:300", "resourceDollar:1", "resourceDollar:5" },
			range.ConvertAll(x => x.Key + ":" + x.Count).ToArray());
		Assert.Equal(2, grades["weaponMinGrade"]);
		Assert.Equal(3, grades["weaponMaxGrade"]);
		Assert.Equal(1, grades["armorMinGrade"]);
		// An unknown chest id gives null from both lookups.
		Assert.Null(chestTypes.GetResourceRangeKeyCount(99));
		Assert.Null(chestTypes.GetGradeRangeKeyCount(99));
	}

	[Fact]
	public void ServerTablesReachTheirHandlerAndAreSavedUnderTheTableName()
	{
		var posted = new List<object>();
		// The observer is registered under the key "test" so it can be removed by that key before
		// the asserts.
		NotificationCenter.Default.Register(UserDataHandler.DataReload, "test", msg => posted.Add(msg.UserInfo));

		// The unknown table is skipped. The second call carries only userLevel, yet userId and cup
		// from the first call remain, so a partial table updates fields rather than replacing the
		// record. Each call posts once, which gives a count of 2.
		ModuleManager.Instance.SetObjects(Json("{\"user\": {\"main\": {\"userId\": 7, \"userLevel\": 5, \"cup\": 10}}, \"unknownTable\": {}}"));
		ModuleManager.Instance.SetObjects(Json("{\"user\": {\"main\": {\"userLevel\": 6}}}"));
		NotificationCenter.Default.RemoveRegister("test");

		GameUserData user = UserDataHandler.Instance.GameUserData;
		Assert.Equal(7, user.userId);
		Assert.Equal(6, user.userLevel);
		Assert.Equal(10, user.cup);
		Assert.Equal(2, posted.Count);
		string saved = File.ReadAllText(Path.Combine(UnityEngine.Application.persistentDataPath, "db", "user.json"));
		// The saved file holds the merged record, and Json reads the number back as a long.
		Assert.Equal(6L, Json(saved).dictionaryValue("main")["userLevel"]);
	}

	[Fact]
	public void SavedTableIsReadBackOnReload()
	{
		string path = Path.Combine(UnityEngine.Application.persistentDataPath, "db", "user.json");
		Directory.CreateDirectory(Path.GetDirectoryName(path));
		File.WriteAllText(path, "{\"main\": {\"userId\": 9, \"userLevel\": 12}}");

		// ReloadUserData reads the file written just above.
		UserDataHandler.Instance.ReloadUserData();

		Assert.Equal(9, UserDataHandler.Instance.GameUserData.userId);
		Assert.Equal(12, UserDataHandler.Instance.GameUserData.userLevel);
	}

	/// <summary>
	/// A second start on the same device: the chest handler is made with its saved table, whose
	/// slots ask the handler for its config while it is being made.
	/// </summary>
	[Fact]
	public void AHandlerMadeOnADeviceThatSavedItsTableReadsItBack()
	{
		string path = Path.Combine(UnityEngine.Application.persistentDataPath, "db", "chest.json");
		Directory.CreateDirectory(Path.GetDirectoryName(path));
		File.WriteAllText(path, "{\"main\": {\"1\": {\"id\": 1}, \"2\": {\"id\": 2}}}");
		// Reflection clears the static _instance, so the next Instance access builds a fresh
		// handler. That handler reads chest.json, and its two slots give a count of 2.
		typeof(ConfigHandler<ChestDataHandler>).GetField("_instance", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);

		Assert.Equal(2, ChestDataHandler.Instance.ChestSlotDatas.Count);
	}

	[Fact]
	public void UserDefaultsAreTheMainRecordsOfTheUserDefaultsTableSavedOnTheDevice()
	{
		ModuleManager.Instance.SetObjects(Json("{\"userDefaults\": {\"main\": {\"music\": true}}}"));
		// The bool goes into the userDefaults table's main record, and that table is saved to
		// userDefaults.json.
		Common.SetBoolToUserDefaults(true, "ShowFriendRequest");

		Assert.True(Common.BoolFromUserDefaults("music"));
		string saved = File.ReadAllText(Path.Combine(UnityEngine.Application.persistentDataPath, "db", "userDefaults.json"));
		Assert.Equal(true, Json(saved).dictionaryValue("main")["ShowFriendRequest"]);
	}

	[Fact]
	public void ABundleThatFailedToLoadCanBeRemoved()
	{
		CacheUtils cache = SingletonData<CacheUtils>.Instance;
		// A bundle that cannot be loaded gives null. The test passes as long as removing it
		// afterwards does not throw.
		Assert.Null(cache.AddAssetBundle("noSuchBundle"));

		cache.RemoveAssetBundle("noSuchBundle");
	}
}

public class StatisticTests
{
	[Fact]
	public void AStatisticKeyIsMarkedReportedOnlyWhenTheServerTookIt()
	{
		// The key is deleted first so that GetInt returns the default 0 unless the handler set it.
		UnityEngine.PlayerPrefs.DeleteKey("statTestKey");
		var request = new GameHTTP.WebSocketRequest(StatisticDataHander.WebSocketModuleStatistic, StatisticDataHander.WebSocketActionAdd, null);
		request.SetParams("statisticKey", "statTestKey");

		StatisticDataHander.Instance.StatisticAddHandler(request, new GameHTTP.HTTPMessage { ErrorCode = ServerErrorCode.UNKNOWN_ERROR });
		int afterError = UnityEngine.PlayerPrefs.GetInt("statTestKey");
		// Only the answer with NO_ERROR sets the key to 1.
		StatisticDataHander.Instance.StatisticAddHandler(request, new GameHTTP.HTTPMessage { ErrorCode = ServerErrorCode.NO_ERROR });

		Assert.Equal(0, afterError);
		Assert.Equal(1, UnityEngine.PlayerPrefs.GetInt("statTestKey"));
	}
}
