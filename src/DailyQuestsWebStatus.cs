using System;

/// <summary>
/// Daily quests web status.
/// </summary>
[Flags]
public enum DailyQuestsWebStatus
{
    /// <summary>
    /// Marked [Flags] but starts at 1, unlike the masks that start at 1 &lt;&lt; 1.
    /// </summary>
    None = 0,

    /// <summary>
    /// 日常任务领取奖励
    /// </summary>
    DailyQuestsGetReward = 1
}
