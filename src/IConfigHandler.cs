/// <summary>
/// 配置处理接口
/// </summary>
public interface IConfigHandler
{
    /// <summary>
    /// 是否异步加载
    /// </summary>
    bool loadAsync { get; set; }

    /// <summary>
    /// 是否已经加载（一次游戏，仅支持一次加载，后续元素均不支持刷新）
    /// </summary>
    bool configLoaded { get; set; }

    /// <summary>
    /// 加载配置
    /// </summary>
    void LoadConfig();


    /// <summary>
    /// 需要刷新
    /// </summary>
    void ChangeLanguage();
}
