/// <summary>
/// Who currently owns input. Only User, value 0, means the player has control.
/// </summary>
public enum GlobalControlType
{
    User = 0,       // 玩家可以手动控制
    Animation = 1,  // 动画播放
    Guide = 2,      // 引导中
    Loading = 3,    // 触发菜单加载中
    Battle = 4,     // 战斗中
}
