public enum MantoStatus
{
    /// <summary>
    /// Locked (0) is the default, and None (4) marks something that is not a Manto at all. Check
    /// for None explicitly instead of relying on 0.
    /// </summary>
    Locked = 0,     // 锁定，需要完成[科研任务]解锁
    Unlocking = 1,  // 解锁中，需要完成[科研任务]解锁
    Activate = 2,   // 激活状态，完成Manto面积计划中的[开锁矿石集齐]后，[Manto补给]即为[Manto流程线]的注能
    Unlocked = 3,   // 已解锁，[Manto流程线]的期望输出。
    None = 4,       // 不是Manto
}
