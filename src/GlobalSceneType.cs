/// <summary>
/// 公共场景类别
/// </summary>
public enum GlobalSceneType
{   
    /// <summary>
    /// Numbering starts at 1, so 0 is not a valid scene type.
    /// </summary>
    SceneTypeEdu      = 1,    // 教育
    SceneTypeBattle   = 2,    // 战斗
    SceneTypeGameOver = 3,    // 英雄挂了
}
