/*
 * Stores one answer option of a questionnaire, read from a data dictionary. It has a localized
 * title and a Type string, and its two known type values are given as constants.
 */
using System.Collections.Generic;
public class QuestionnaireAnswerConfigData 
{
    public int ConfigId;
    public string Title;
    public string Type;

    public const string AnswerTypeCustom = "custom"; //自定义
    public const string AnswerTypeSelect = "select"; //选择

    //源数据
    private Dictionary<string, object> _data = new Dictionary<string, object>();
    public Dictionary<string, object> Data
    {
        get
        {
            return _data;
        }
    }

    public void ReloadData(Dictionary<string, object> data)
    {
        if (DictionaryConvert.isEmpty(data))
            return;

        DictionaryConvert.addEntriesFromDictionary(_data, data);
        // Read from the merged _data, so a partial update keeps the earlier values.
        ConfigId = DictionaryConvert.intValue(_data, "id");
        Title = Common.LocalizedStringForKey(DictionaryConvert.stringValue(_data,"title"));
        Type = DictionaryConvert.stringValue(_data, "type");
    }
}
