/*
 * Holds a generic object entry read from config: key, type, fid, texts and resource paths, plus a
 * runtime instance that is resolved on first use. Url and ShowUrl turn the stored paths into
 * loadable ones, and Url caches its result in _resourceUrl. Inst looks the instance up in the data
 * handler that matches _type, keyed by _fid, and keeps it until CleanCache clears it.
 */
using System.Collections.Generic;

public class ObjectData
{
    private string _key;
    private string _type;
    private int _fid;

    //中文-名字
    private string _title;
    //中文-简介
    private string _desc;
    //中文-tips
    private string _tips;

    //旧系统使用的资源
    private string _url;
    private string _resourceUrl;

    //展示的模型
    private string _showUrl;

    private IObject _inst;

    private Dictionary<string, object> _config = new Dictionary<string, object>();

    public ObjectData(){
    }

    public string Key
    {
        get
        {
            return _key;
        }
    }

    public string Type
    {
        get
        {
            return _type;
        }
    }

    public int Fid
    {
        get
        {
            return _fid;
        }
    }

    public string Title
    {
        get
        {
            return _title;
        }
    }

    public string Desc
    {
        get
        {
            return _desc;
        }
    }

    public string Tips{
        get{
            return _tips;
        }
    }

    public string Url
    {
        get
        {
            // Computed once and then cached. ReloadConfig does not clear _resourceUrl, so the
            // first computed path stays.
            if (string.IsNullOrEmpty(_resourceUrl))
            {
                // FairyGUI normalizes paths that carry the UI package URL prefix; any other path
                // is resolved to a full file path.
                if (_url.StartsWith(CacheUtils.URL_PREFIX))
                {
                    _resourceUrl = FairyGUI.UIPackage.NormalizeURL(_url);
                }else
				{
                    _resourceUrl = SingletonData<FileUtils>.Instance.GetFullPath(_url);
				}
			}
            return _resourceUrl;
        }
    }

    public string ShowUrl
    {
        get
        {
            if (!string.IsNullOrEmpty(_showUrl))
            {
                // Unlike Url, this is normalized on every read and not cached. An empty value
                // gives null.
                return FairyGUI.UIPackage.NormalizeURL(_showUrl);
            }
            return null;
        }
    }

    public IObject Inst
    {
        get
        {
            // If _type matches none of the known kinds, _inst stays null and the lookup runs again
            // on each read.
            if (_inst == null)
            {
                ReloadInstance();
            }
            return _inst;
        }
    }

    public IObjectCount numerableInst
    {
        get
        {
            // Null when the instance does not implement IObjectCount.
            return Inst as IObjectCount;
        }
    }

    public void ReloadConfig(Dictionary<string, object> config){
	    if (DictionaryConvert.isEmpty(config))
		    return;
		DictionaryConvert.addEntriesFromDictionary(_config, config);
		_key = DictionaryConvert.stringValue(_config, "key");
		_type = DictionaryConvert.stringValue(_config, "type");
		_fid = DictionaryConvert.intValue(_config, "fid");
		_title = DictionaryConvert.stringValue(_config, "title");
		_desc = DictionaryConvert.stringValue(_config, "desc");
		_tips = DictionaryConvert.stringValue(_config, "tips");
		_url = DictionaryConvert.stringValue(_config, "url");
		_showUrl = DictionaryConvert.stringValue(_config, "showUrl");
	}

	private void ReloadInstance()
	{
		if (_type.Equals("resource"))
		{
			_inst = DataHandler<ResourceDataHandler>.Instance.GetCacheData(_fid);
		}
		else if (_type.Equals("ore"))
		{
            _inst = DataHandler<OreDataHandler>.Instance.GetCacheData(_fid);
		}
		else if (_type.Equals("foreman"))
		{
			_inst = DataHandler<ForemanDataHandler>.Instance.GetCacheData(_fid);
		}
		else if (_type.Equals("item"))
		{
			_inst = DataHandler<ItemDataHandler>.Instance.GetCacheData(_fid);
		}
        else if (_type.Equals("material"))
        {
			_inst = DataHandler<MaterialDataHandler>.Instance.GetCacheData(_fid);
        }
        else if (_type.Equals("chest"))
        {
            _inst = DataHandler<ChestDataHandler>.Instance.GetCacheData(_fid);
        }
    }

    public void CleanCache()
    {
        // Makes the next Inst read fetch from the handler again.
        _inst = null;
    }
}
