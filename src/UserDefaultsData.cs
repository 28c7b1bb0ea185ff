
/// <summary>
/// DataHandler for managing user default data
/// </summary>
internal sealed class UserDefaultsData : DataHandler<UserDefaultsData> {

	public UserDefaultsData()
	{
        // These settings come first because LoadConfig and ReloadUserData run during construction.
        _persistentSaved = true;
         _configRelativeURL = null;
        _tableName = "userDefaults";

        LoadConfig ();
        ReloadUserData();
    }

	/// <summary>
	/// The table's "main" record under the key; null when there is none.
	/// </summary>
	public object ObjectForKey(string key)
	{
		return _userData.dictionaryValue("main").objectValue(key);
	}
}
