/// <summary>
/// The lowercase names are used as they stand. playShow and playHide are the transitional states
/// while a tween runs.
/// </summary>
public enum BoxState
{
    none,       //空状态
    show,       //已经显示状态
    playShow,   //播放显示动画状态
    playHide,   //播放隐藏动画状态
    hidden      //已经隐藏状态
}
