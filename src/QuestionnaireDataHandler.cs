/*
 * Loads questionnaire definitions from config and the player's answer records from saved user
 * data, keeping one QuestionnaireData object per questionnaire id. Server updates reach
 * SetCacheData, which merges each record into both that object cache and the saved "main"
 * dictionary and then saves. WebPostAnswer sends the chosen answers, and its reply hands
 * "changeObject" to ModuleManager before posting PostAnswerResults. The lookups turn an int id
 * into its decimal string and fall back to null for unknown ids.
 */
using System.Collections.Generic;
using GameHTTP;

public class QuestionnaireNotification {
    public const string DataReload = "QuestionnaireDataReload";
    public const string PostAnswerResults = "QuestionnairePostAnswerResults";
}

/// <summary>
/// Keeps the questionnaire config and the player's per-questionnaire answer state, saved locally
/// under "main".
/// </summary>
internal sealed class QuestionnaireDataHandler : DataHandler<QuestionnaireDataHandler> {
    public const string WebSocketModuleQuestionnaire = "Questionnaire";
    public const string WebSocketActionPostAnswer = "postAnswer";

    /// <summary>
    /// Config entries are keyed by their config key, and answer state by questionnaire id string,
    /// e.g. 12 is stored under "12".
    /// </summary>
    private Dictionary<string, QuestionnaireConfigData> _configDatas = new Dictionary<string, QuestionnaireConfigData>();
    private Dictionary<string, QuestionnaireData> _questionnaireDatas = new Dictionary<string, QuestionnaireData>();

    public QuestionnaireDataHandler() {
        _configRelativeURL = "questionnaire.json";
        _tableName = "questionnaire";
        LoadConfig();
    }

    /// <summary>
    /// Each entry's ReloadData also receives the whole config, not only its own section.
    /// </summary>
    protected override void OnLoadConfig() {
        _configDatas.Clear();
        Dictionary<string, object> configs = _config.dictionaryValue("config");
        foreach (KeyValuePair<string, object> kvp in configs) {
            QuestionnaireConfigData value = new QuestionnaireConfigData();
            _configDatas.Add(kvp.Key, value);
            value.ReloadData(kvp.Value.toDictionary(), _config);
        }
    }

    /// <summary>
    /// Only the parsed objects are dropped; _userData stays as it is until OnLoadUserData rebuilds
    /// the objects from it.
    /// </summary>
    public override void CleanCacheData() {
        _questionnaireDatas.Clear();
    }

    protected override void OnLoadUserData() {
        _questionnaireDatas.Clear();
        if (_userData == null) {
            // On first run, a copy of the config's initData becomes the user data and is saved, so
            // later edits don't change the config.
            _userData = _config.dictionaryValue("initData").copy();
            SaveUserData();
        }
        // Reads "main" from saved data or from the copied initData, so both need that key for the
        // loop below.
        Dictionary<string, object> questionnaires = _userData.dictionaryValue("main");
        foreach (KeyValuePair<string, object> kvp in questionnaires) {
            QuestionnaireData value = new QuestionnaireData();
            _questionnaireDatas.Add(kvp.Key, value);
            value.ReloadData(kvp.Value.toDictionary());
        }
    }

    public QuestionnaireConfigData GetConfigData(int questionnaireId) {
        return _configDatas.objectValue(questionnaireId.toString(), (QuestionnaireConfigData)null);
    }

    public QuestionnaireData GetCacheData(int questionnaireId) {
        return _questionnaireDatas.objectValue(questionnaireId.toString(), (QuestionnaireData)null);
    }

    public bool IsPostAnswer(int questionnaireId) {
        QuestionnaireData value = GetCacheData(questionnaireId);
        if (value != null) {
            // A questionnaire counts as answered once its reward flag is set; unknown ids give
            // false.
            return value.getReward;
        }
        return false;
    }

    /// <summary>
    /// Answer definitions live in a separate "answers" section of the config, keyed by answer id
    /// string.
    /// </summary>
    public Dictionary<string, object> GetAnswersConfigData(int answerId) {
        return _config.dictionaryValue("answers").dictionaryValue(answerId.toString(), (Dictionary<string, object>)null);
    }

    /// <summary>
    /// Only questionnaires listed in the payload's "main" are touched; the others keep their cached
    /// object and saved record.
    /// </summary>
    public override void SetCacheData(object userData, bool saveData = true) {
        Dictionary<string, object> questionnaires = userData.toDictionary();
        // An empty payload leaves the cache and saved data unchanged.
        if (questionnaires.isEmpty()) { return; }
        Dictionary<string, object> newQuestionnaires = questionnaires.dictionaryValue("main");
        Dictionary<string, object> cacheQuestionnaire = _userData.dictionaryValue("main");
        foreach (KeyValuePair<string, object> kvp in newQuestionnaires) {
            string key = kvp.Key;
            Dictionary<string, object> record = kvp.Value.toDictionary();

            QuestionnaireData value = GetCacheData(key.toInt());
            if (value == null) {
                // A new id gets its questionnaireId from the key before its record is loaded.
                value = new QuestionnaireData();
                value.questionnaireId = kvp.Key.toInt();
                _questionnaireDatas.Add(kvp.Key, value);
            }
            value.ReloadData(record);
            // Writes the record back into _userData so SaveUserData stores the merged state.
            cacheQuestionnaire[key] = value.Data;
        }

        if (saveData) { SaveUserData(); }
    }

    /// <summary>
    /// All three answer fields travel as one JSON string under "allAnswer"; e.g. answerId1 3 with
    /// the defaults sends answer 3 and btreeAnswerId 0.
    /// </summary>
    public ServerErrorCode WebPostAnswer(int questionnaireId, int answerId1, int answerId2 = 0, string customString = "") {
        WebSocketRequest request = new WebSocketRequest(
            QuestionnaireDataHandler.WebSocketModuleQuestionnaire,
            QuestionnaireDataHandler.WebSocketActionPostAnswer,
            WebPostAnswerHandler);

        request.SetParams("questionnaireId", questionnaireId);
        Dictionary<string, object> answerIdData = new Dictionary<string, object>();
        answerIdData["answer"] = answerId1;
        answerIdData["btreeAnswerId"] = answerId2;
        answerIdData["btreeAnswer"] = customString;

        request.SetParams("allAnswer", JsonParse.SerializeObject(answerIdData));
        request.RequestStart();

        // Always returns NO_ERROR; the real result comes later through PostAnswerResults.
        return ServerErrorCode.NO_ERROR;
    }

    /// <summary>
    /// On a failed reply nothing is posted, so PostAnswerResults listeners hear only of successes.
    /// The local cache isn't changed here; any state change comes through "changeObject" handed to
    /// ModuleManager.
    /// </summary>
    private void WebPostAnswerHandler(HTTPRequest request, HTTPMessage response) {
        if (response.ErrorCode == ServerErrorCode.NO_ERROR) {
            Dictionary<string, object> data = response.Data.toDictionary();
            Dictionary<string, object> changeObject = data.dictionaryValue("changeObject");
            ConfigHandler<ModuleManager>.Instance.SetObjects(changeObject);

            GameLib.NotificationCenter.NotificationCenter.Default.Post(QuestionnaireNotification.PostAnswerResults);
        }
    }
}
