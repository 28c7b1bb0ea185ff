/// <summary>
/// Pending popup mask. Values start at 1 &lt;&lt; 2, so bits 0 and 1 are unused. Several nodes can
/// be queued at once, for example DailyRewardNode | EmailWindowNode is 8 + 32 = 40. The highest is
/// 1 &lt;&lt; 23, so an int mask has room up to bit 30.
/// </summary>
public enum PopupNodeOption
{
    /// <summary>
    /// 无需加载直接显示类型的Node
    /// </summary>
    None = 0,
        
    /// <summary>
    /// 首次进入游戏的登录礼包界面
    /// </summary>
    LoginRewardNode = 1 << 2,
        
    /// <summary>
    /// 每日签到奖励界面
    /// </summary>
    DailyRewardNode = 1 << 3,
        
    /// <summary>
    /// Email礼品展示界面
    /// </summary>
    EmailRewardNode = 1 << 4,
        
    /// <summary>
    /// Email主界面
    /// </summary>
    EmailWindowNode = 1 << 5,
        
    /// <summary>
    /// 离线领取删除数据文件的界面
    /// </summary>
    DeleteFilesRewardWindow = 1 << 6,
        
    /// <summary>
    /// 结束Cup界面
    /// </summary>
    CupRewardNode = 1 << 7,
      
    /// <summary>
    /// 结束League界面
    /// </summary>
    LeagueRewardNode = 1 << 8,
        
    /// <summary>
    /// CUP排名日志
    /// </summary>
    CupRankNode = 1 << 9,
        
    /// <summary>
    /// League排名日志
    /// </summary>
    LeaguekNode = 1 << 10,
        
    /// <summary>
    /// 通知栏点击Node
    /// </summary>
    NotificationLink = 1 << 11,
    
    /// <summary>
    /// Boost锻造炉界面
    /// </summary>
    BoostNode = 1 << 12,
    
    /// <summary>
    /// 雇佣牛仔界面
    /// </summary>
    HireCowboys = 1 << 13,
    
    /// <summary>
    /// 升级牛仔界面
    /// </summary>
    UpgradeCowboys = 1 << 14,
    
    /// <summary>
    /// 购买道具界面
    /// </summary>
    BuyItems = 1 << 15,
    
    /// <summary>
    /// Adventure大冒险地图界面
    /// </summary>
    Adventure = 1 << 16,

    /// <summary>
    /// Bit 17, the gift pack popup.
    /// </summary>
    GiftPack = 1 << 17,
    
    /// <summary>
    /// 外部URLScheme进入显示界面
    /// </summary>
    URLScheme = 1 << 18,

    /// <summary>
    /// 评分
    /// </summary>
    RateNode = 1 << 19,

    /// <summary>
    /// 好友请求
    /// </summary>
    FriendRequest = 1 << 20,

    /// <summary>
    /// Bit 21. Like its neighbours it can be OR'd into the mask.
    /// </summary>
    NextDayRewardTips = 1 << 21,
    
    UpgradeAllNoEnough = 1 << 22,

    MantoUnlockReward = 1 << 23,

    LeagueRankRewardNode = 1 << 24,

    LeagueRankFriendNode = 1 << 25
}
