/// <summary>
/// 单例MonoBehaviour对象
/// </summary>
interface ISingletonMonoBehaviour
{
    /// <summary>
    /// True when the object is the single instance.
    /// </summary>
    bool isSingletonObject { get; }
}
