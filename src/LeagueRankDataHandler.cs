/*
 * Keeps the league ranking state: the tiers from leagueRank.json, the ranked users fetched with
 * getLeagueRankByUserId, and the season data that HandlerLeagueRank takes from the login payload.
 * HandlerLeagueRank sets FinalTime, Cup and FinalData and turns on UpdateFinalTime. Once the clock
 * passes FinalTime, UpdateFinalTime sends one silent sync, and its reply stores the new FinalTime
 * and Cup and resets the fetch time. GetLeagueRank fetches users at most once per _cacheTime; each
 * reply is added to CacheLeagueRankDatas, HandlerCacheData rebuilds LeagueRankUserDatas from it,
 * and DataReload is posted. GetLeagueRankShowList, GetFinalDataList and the exceeded counts read
 * that state for display.
 */
using System.Collections.Generic;
using GameHTTP;

internal sealed class LeagueRankDataHandler : DataHandler<LeagueRankDataHandler> {
    /// <summary>
    /// Module and action names given to WebSocketRequest; the get action fills the user lists, and
    /// the sync action fetches the new FinalTime and Cup.
    /// </summary>
    public const string WebSocketModuleLeagueRank = "LeagueRank";
    public const string WebSocketActionGetLeagueRankByUserId = "getLeagueRankByUserId";
    public const string WebSocketActionSyncLeagueRankByUserId = "syncLeagueRankByUserId";
    
    /// <summary>
    /// 當前排行榜的資料
    /// </summary>
    public Dictionary<string, object> CacheLeagueRankDatas = new Dictionary<string, object>();

    /// <summary>
    /// 配置檔內的排行榜資料
    /// </summary>
    public Dictionary<string, LeagueRankData> LeagueRankDatas;

    /// <summary>
    /// Keyed by userId and holds one object per user, so Rank values written by
    /// GetLeagueRankUserDatas land on shared objects that a later call overwrites.
    /// </summary>
    public Dictionary<string, LeagueRankUserData> LeagueRankUserDatas;

    /// <summary>
    /// 最後結算資料
    /// </summary>
    public Dictionary<string, object> FinalData;

    /// <summary>
    ///  伺服器上次拿取的時間
    /// </summary>
    private int _getCacheTime = 0;

    /// <summary>
    /// 知道多少時間算過期資料
    /// </summary>
    private int _cacheTime = 300;

    /// <summary>
    /// 結算時間
    /// </summary>
    public int FinalTime;

    /// <summary>
    /// Upper bound on the entries GetLeagueRankUserDatas returns for one tier, with the player's
    /// own entry counted in it.
    /// </summary>
    private int _showMaxCount = 15;

    /// <summary>
    /// Cup count from the login payload or the sync reply, not from the user profile;
    /// GetLeagueRankUserDataToMySelf uses it to pick the player's tier.
    /// </summary>
    public int Cup;

    /// <summary>
    /// Set while a season-end sync is in flight so UpdateFinalTime sends only one request; cleared
    /// on any reply and at login, so a failed or lost sync is sent again.
    /// </summary>
    private bool _webUploading;

    public bool OnlineUpdateLeagueRank = false;
    
    /// <summary>
    /// 判斷FinalTime初使化成功與否
    /// </summary>
    public bool StartUpDataTimeStatus = false;

    public LeagueRankDataHandler()
    {
        _configRelativeURL = "leagueRank.json";
        // Both dictionaries must exist before LoadConfig, because OnLoadConfig clears and fills
        // LeagueRankDatas but never creates it.
        LeagueRankDatas = new Dictionary<string, LeagueRankData>();
        LeagueRankUserDatas = new Dictionary<string, LeagueRankUserData>();
        LoadConfig();
    }

    protected override void OnLoadConfig()
    {
        // Clearing first lets a reload run again, since Dictionary.Add throws on a key that is
        // already present.
        LeagueRankDatas.Clear();
        Dictionary<string, object> data = DictionaryConvert.dictionaryValue(_config, "config")
                                        .dictionaryValue<string, object>("leagueRank");
        // Config keys are used as-is, and GetLeagueRankDataRankId looks tiers up by
        // rankId.toString(), so that lookup expects each key to be the tier's id as a string.
        foreach (var kvp in data) {
            Dictionary<string, object> dictionary = kvp.Value.toDictionary();
            LeagueRankData leagueRankData = new LeagueRankData();
            leagueRankData.ReloadData(dictionary);
            LeagueRankDatas.Add(kvp.Key, leagueRankData);
        }
    }

    public override void CleanCacheData()
    {
        // Only the NTP flag is reset, which stops UpdateFinalTime until the next
        // HandlerLeagueRank; the tiers, users and season data stay in memory.
        StartUpDataTimeStatus = false;
    }


    /// <summary>
    /// 會一直執行直到大於0，才比較時間
    /// </summary>
    public void UpdateFinalTime()
    {
        if (!this.StartUpDataTimeStatus)
        {
            return; //判斷如果NTP時間沒有成功初使化就直接return
        }

        if (FinalTime == 0)
        {
            return;
        }
        // Example: with FinalTime 1000, a clock of 1002 gives -2 and does nothing, while 1003
        // gives -3 and sends the sync, so the server has a few units past the end before it is
        // asked.
        int dTime = this.FinalTime - NTPManger.Instance.time;
        if (dTime <= -3 && !_webUploading)
        {
            _webUploading = true;
            WebGetLeagueRankTime(true);
        }
    }

    /// <summary>
    /// 檢查玩家當前的獎盃是屬於排行榜的哪一個Level
    /// (依排行榜的最小值來判斷)
    /// </summary>
    public int GetLeagueRank(int cup)
    {
        // The cup must fall inside some tier's range, because GetLeagueRankData returns null when
        // no tier matches.
        return GetLeagueRankData(cup).LeagueRankId;
    }

    public LeagueRankData GetLeagueRankData(int cup)
    {
        List<LeagueRankData> list = this.LeagueRankDatas.getValuesList();
        // Both bounds are inclusive. With tiers 0–99 and 100–199, a cup of 100 picks the second
        // tier; if ranges overlap, Find returns the first match in the dictionary's value order.
        return list.Find(x => cup >= x.MinCup && cup <= x.MaxCup);
    }

    public LeagueRankData GetLeagueRankDataRankId(int rankId) {
        // The indexer throws KeyNotFoundException when no tier is stored under that id string.
        return this.LeagueRankDatas[rankId.toString()];
    }

    /// <summary>
    /// The lowest league's id and the highest league's id of the config.
    /// </summary>
    public int FirstLeagueId
    {
        // The config must hold at least one tier, or the index fails; the list is rebuilt and
        // sorted on every get.
        get { return SortedLeagueIds()[0]; }
    }

    public int LastLeagueId
    {
        get { List<int> ids = SortedLeagueIds(); return ids[ids.Count - 1]; }
    }

    private List<int> SortedLeagueIds()
    {
        // Sorted ascending, so index 0 is the lowest id and the last index is the highest.
        List<int> ids = LeagueRankDatas.getValuesList().ConvertAll(x => x.LeagueRankId);
        ids.Sort();
        return ids;
    }

    /// <summary>
    /// 取得要顯示的資料包含Gap和Title
    /// </summary>
    public List<Dictionary<string, object>> GetLeagueRankShowList()
    {
        var list = new List<Dictionary<string, object>>();
        List<LeagueRankData> leagueRankDatas = this.LeagueRankDatas.getValuesList();
        leagueRankDatas.Sort((LeagueRankData x, LeagueRankData y) =>
        {
            // The negated comparison sorts by descending id, so tiers 1, 2, 3 are listed as 3, 2,
            // 1.
            return -x.LeagueRankId.CompareTo(y.LeagueRankId);
        });

        foreach (var leagueRankData in leagueRankDatas)
        {
            var data = new Dictionary<string, object>();
            data["type"] = LeagueRankCellType.Title;
            data["data"] = leagueRankData;
            list.Add(data);

            // checkMySelf is true, so the player's own tier always has at least one member and
            // never shows Tips. Example: tier 2 with two users and an empty tier 1 give Title,
            // Member, Member, Gap, Title, Tips.
            var userList = GetLeagueRankUserDatas(leagueRankData.LeagueRankId, true);
            
            if (userList.Count > 0)
            {
                foreach (LeagueRankUserData leagueRankUser in userList) {
                    var userData = new Dictionary<string, object>();
                    userData["type"] = LeagueRankCellType.Member;
                    userData["data"] = leagueRankUser;
                    list.Add(userData);
                }

                var gap = new Dictionary<string, object>();
                gap["type"] = LeagueRankCellType.Gap;
                list.Add(gap);
            }
            else
            {
                var tips = new Dictionary<string, object>();
                tips["type"] = LeagueRankCellType.Tips;
                list.Add(tips);
            }
        }

        return list;
    }

    public void GetLeagueRank()
    {
        // Refetches once _cacheTime has passed since the last fetch; 0 forces a fetch.
        int dTime = NTPManger.Instance.time - this._getCacheTime;

        // Example: with _cacheTime 300 and a last fetch at 1000, a call at 1200 only re-posts
        // DataReload, while a call at 1300 fetches again.
        if (dTime >= this._cacheTime) {
            WebGetLeagueRank();
        } else {
            // On a cache hit no request is sent; listeners still get DataReload and re-read the
            // data already held.
            GameLib.NotificationCenter.NotificationCenter.Default.Post(LeagueRankNotification.DataReload,
                                                                       null);
        }
    }

    /// <summary>
    /// 處理網路傳回來的值
    /// </summary>
    private void HandlerCacheData()
    {
        // Rebuilt from the cache, so users no longer in a reply's lists are dropped.
        this.LeagueRankUserDatas.Clear();
        // Either list may be absent from the reply; the null checks skip the missing one.
        List<object> friends = this.CacheLeagueRankDatas.listValue("friends");

        if (friends != null)
        {
            foreach (object obj in friends)
            {
                // Entries are created once per userId, so a user in both lists keeps one object.
                Dictionary<string, object> value = obj.toDictionary();

                string userId = value.stringValue("userId");
                LeagueRankUserData leagueRankUserData = this.GetLeagueRankUserData(userId);

                if (leagueRankUserData == null)
                {
                    leagueRankUserData = new LeagueRankUserData();
                    this.LeagueRankUserDatas.Add(userId, leagueRankUserData);
                }

                leagueRankUserData.ReloadData(value);
                leagueRankUserData.IsFriend = true;
            }
        }

        List<object> stranger = this.CacheLeagueRankDatas.listValue("stranger");

        if (stranger != null)
        {
            foreach (object obj in stranger)
            {
                Dictionary<string, object> value = obj.toDictionary();
                string userId = value.stringValue("userId");

                LeagueRankUserData leagueRankUserData = this.GetLeagueRankUserData(userId);

                if (leagueRankUserData == null)
                {
                    leagueRankUserData = new LeagueRankUserData();
                    this.LeagueRankUserDatas.Add(userId, leagueRankUserData);
                }

                leagueRankUserData.ReloadData(value);
                // The stranger pass runs second, so a user listed in both lists ends with IsFriend
                // false.
                leagueRankUserData.IsFriend = false;
            }
        }
    }

    /// <summary>
    /// Builds the player's row in the same field layout as a server entry, using the team of the
    /// current battle mode.
    /// </summary>
    private Dictionary<string, object> GetMyLeagueRankData()
    {
        Dictionary<string, object> myData = new Dictionary<string, object>();
        myData["userId"] = DataHandler<UserDataHandler>.Instance.GameUserData.userId;
        myData["userLevel"] = DataHandler<UserDataHandler>.Instance.GameUserData.userLevel;
        myData["userName"] = DataHandler<UserDataHandler>.Instance.GameUserData.userName;
        myData["avatar"] = DataHandler<UserDataHandler>.Instance.GameUserData.avatar;
        myData["cup"] = DataHandler<UserDataHandler>.Instance.GameUserData.cup;
        List<Dictionary<string, object>> foremans = DataHandler<BattlePrepareDataHandler>.Instance
            .GetCurrentForemanToUsingTeam(DataHandler<BattlePrepareDataHandler>.Instance.BattleModeType);
        Dictionary<string, object> usingTeam = new Dictionary<string, object> { { "foreman", foremans } };

        myData["usingTeam"] = usingTeam;

        // The JSON round-trip returns the values as parsed JSON types, as in a server reply,
        // before ReloadData reads them.
        string myDataJson = JsonParse.SerializeObject(myData);
        return JsonParse.DeserializeObject<Dictionary<string, object>>(myDataJson);
    }

    public LeagueRankUserData GetLeagueRankUserData(string key)
    {
        return this.LeagueRankUserDatas.objectValue(key, null);
    }

    private LeagueRankUserData GetLeagueRankUserDataToMySelf(int leagueRankId)
    {
        // The tier comes from Cup, while the entry's cup value comes from the user profile. A new
        // object is built on each call and is never stored in LeagueRankUserDatas.
        int myLeagueRankId = this.GetLeagueRank(this.Cup);

        if (leagueRankId == myLeagueRankId)
        {
            Dictionary<string, object> userData = this.GetMyLeagueRankData();
            LeagueRankUserData leagueRankUserData = new LeagueRankUserData();
            leagueRankUserData.ReloadData(userData);
            return leagueRankUserData;
        }

        return null;
    }

    /// <summary>
    /// 要顯示的頭像數
    /// checkMySelf代表要不要算上自己
    /// </summary>
    public List<LeagueRankUserData> GetLeagueRankUserDatas(int leagueRankId, bool checkMySelf)
    {
        List<LeagueRankUserData> list = this.LeagueRankUserDatas.getValuesList().FindAll(x => x.LeagueRankId == leagueRankId);
        // Sorted by cups, most first, so when the list is cut only the highest members remain.
        list.Sort((x, y) => -x.PlayerData.cup.CompareTo(y.PlayerData.cup));
        LeagueRankUserData leagueRankUserData = checkMySelf ? GetLeagueRankUserDataToMySelf(leagueRankId) : null;
        List<LeagueRankUserData> newList = new List<LeagueRankUserData>();

        // With a cap of 15, up to 14 members are all kept, plus the player when present.
        if (list.Count <= _showMaxCount - 1)
        {
            newList.AddRange(list);

            if (leagueRankUserData != null)
            {
                newList.Add(leagueRankUserData);
            }
        }
        else
        {
            // Beyond that, the members with the most cups are kept, and the player takes one slot.
            int maxCount = this._showMaxCount;

            if (leagueRankUserData != null)
            {
                maxCount = this._showMaxCount - 1;
            }

            int index = 0;
            foreach (LeagueRankUserData item in list)
            {
                if (index < maxCount)
                {
                    newList.Add(item);
                }
                index++;
            }

            if (leagueRankUserData != null)
            {
                newList.Add(leagueRankUserData);
            }
        }

        // The list is sorted again because the player's entry was appended last. Ranks then run
        // 1..n in cup order, and List.Sort does not fix the order of ties.
        newList.Sort((x, y) => -x.PlayerData.cup.CompareTo(y.PlayerData.cup));
        int rank = 0;
        foreach (var leagueRankUser in newList)
        {
            leagueRankUser.Rank = rank + 1;
            rank++;
        }

        return newList;
    }

    public List<LeagueRankUserData> GetFinalDataList()
    {
        // Needs FinalData to have a friends section with a list, because the foreach reads fList
        // directly.
        Dictionary<string, object> friends = this.FinalData.dictionaryValue("friends");
        List<object> fList = friends.listValue("list", null);
        List<LeagueRankUserData> leagueRankUserDatas = new List<LeagueRankUserData>();

        foreach (object obj in fList)
        {
            Dictionary<string, object> record = obj.toDictionary();
            LeagueRankUserData leagueRankUserData = new LeagueRankUserData();
            leagueRankUserData.ReloadData(record);
            leagueRankUserData.IsFriend = true;
            leagueRankUserDatas.Add(leagueRankUserData);
        }


        // The player's season result is added as a non-friend row and is sorted into place among
        // the friends by cup.
        Dictionary<string, object> finalResult = this.GetFinalResult();
        LeagueRankUserData leagueRankResultUserData = new LeagueRankUserData();
        leagueRankResultUserData.ReloadData(finalResult);
        leagueRankResultUserData.IsFriend = false;
        leagueRankUserDatas.Add(leagueRankResultUserData);

        leagueRankUserDatas.Sort((LeagueRankUserData x, LeagueRankUserData y) =>
        {
            return -x.PlayerData.cup.CompareTo(y.PlayerData.cup);
        });

        return leagueRankUserDatas;
    }


    public int GetExceededCount()
    {
        Dictionary<string, object> friends = this.FinalData.dictionaryValue("friends");

        if (friends != null)
        {
            // Returns 0 when the friends section or its key is absent.
            return friends.intValue("exceededCount", 0);
        }

        return 0;
    }

    public int GetBeExceededCount()
    {
        Dictionary<string, object> friends = this.FinalData.dictionaryValue("friends");
        if (friends != null)
        {
            return friends.intValue("beExceededCount", 0);
        }

        return 0;
    }

    public Dictionary<string, object> GetFinalResult()
    {
        // Returns null when the last cycle has no result; HandlerLeagueRank relies on this to
        // decide whether to queue the reward popup.
        return this.FinalData.dictionaryValue<string, object>("finalResult");
    }

    public void WebGetLeagueRank()
    {
        WebSocketRequest request =
            new WebSocketRequest(LeagueRankDataHandler.WebSocketModuleLeagueRank,
                                 LeagueRankDataHandler.WebSocketActionGetLeagueRankByUserId,
                                 this.GetLeagueRankHandler);
        request.RequestStart();
    }

    private void GetLeagueRankHandler(HTTPRequest request, HTTPMessage response)
    {
        if (response.ErrorCode == ServerErrorCode.NO_ERROR)
        {
            // On an error nothing is stored and _getCacheTime stays unchanged, so the next
            // GetLeagueRank sends the request again.
            CacheLeagueRankDatas.addEntriesFromDictionary(response.Data.toDictionary());
            HandlerCacheData();
            // The fetch time is recorded only after a successful reply, and GetLeagueRank measures
            // its cache window from it.
            this._getCacheTime = NTPManger.Instance.time;
            GameLib.NotificationCenter.NotificationCenter.Default.Post(LeagueRankNotification.DataReload);
        }
    }

    public void HandlerLeagueRank(Dictionary<string, object> userData)
    {
        // Without a leagueRank entry nothing changes, and UpdateFinalTime stays off if it was not
        // already on.
        if (userData.ContainsKey("leagueRank"))
        {
            Dictionary<string, object> leagueRank = userData.dictionaryValue("leagueRank");
            this.FinalTime = leagueRank.intValue("finalTime");
            this.Cup = leagueRank.intValue("cup");
            this.FinalData = leagueRank.dictionaryValue("lastCycle");
            // This turns on UpdateFinalTime, which then compares FinalTime with the clock.
            this.StartUpDataTimeStatus = true;
            // A sync lost with the old connection gets no reply; the login lets it be sent again.
            this._webUploading = false;

            // Assumes lastCycle is present, since FinalData is read here without a check. A reward
            // popup is queued when a result exists, and a friend popup when the friend list is not
            // empty.
            Dictionary<string, object> finalResult = this.FinalData.dictionaryValue("finalResult");
            if (finalResult != null)
            {
                SingletonData<PopupManager>.Instance.AddPopupOption(PopupNodeOption.LeagueRankRewardNode);
            }

            Dictionary<string, object> friends = this.FinalData.dictionaryValue("friends");
            if (friends != null)
            {
                List<object> fList = friends.listValue("list", null);
                if (fList != null && fList.Count > 0)
                {
                    SingletonData<PopupManager>.Instance.AddPopupOption(PopupNodeOption.LeagueRankFriendNode);
                }
            }
        }
    }
    
    public void WebGetLeagueRankTime(bool notError = false)
    {
        WebSocketRequest request =
            new WebSocketRequest(LeagueRankDataHandler.WebSocketModuleLeagueRank,
                                 LeagueRankDataHandler.WebSocketActionSyncLeagueRankByUserId,
                                 this.GetLeagueRankTimeHandler);

        // UpdateFinalTime passes true, so its background sync shows no error popup and no activity
        // indicator.
        if (notError)
        {
            request.PopupType = ErrorPopupType.None;
            request.IndicatorType = ActivityIndicatorType.None;
        }

        request.RequestStart();
    }

    private void GetLeagueRankTimeHandler(HTTPRequest request, HTTPMessage response)
    {
        if (response.ErrorCode == ServerErrorCode.NO_ERROR)
        {
            Dictionary<string, object> data = response.Data.toDictionary();
            Dictionary<string, object> changeObject = data.dictionaryValue("changeObject");
            // The changeObject section is passed on to ModuleManager before the new season values
            // are stored.
            ConfigHandler<ModuleManager>.Instance.SetObjects(changeObject);
            this.FinalTime = data.intValue("finalTime");
            this.Cup = data.intValue("cup");
            // Setting this to 0 makes the next GetLeagueRank refetch the user lists that were
            // fetched before the season ended.
            this._getCacheTime = 0;
            GameLib.NotificationCenter.NotificationCenter.Default.Post(LeagueRankNotification.UpdateLeagueRank);
        }
        //Recover Judge Flag
        _webUploading = false;
    }
}
