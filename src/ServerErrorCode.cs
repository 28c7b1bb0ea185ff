/// <summary>
/// Codes returned by the server. Most are negative, but some are positive, for example
/// REQUEST_CLEAN_ONRELOAD = 5, STORAGE_REACH_LIMIT = 1501 and ALREADY_IN_ALLIANCE = 4301. Compare
/// against exact members instead of testing the sign. Codes are grouped by hundreds per feature,
/// for example -12xx for currency and -43xx for alliances.
/// </summary>
public enum ServerErrorCode
{
    // 公共错误
    NO_ERROR = 0,                       // 无错误
    /// <summary>
    /// Catch-all failure code, distinct from 0 for success.
    /// </summary>
    UNKNOWN_ERROR = -1,                 // 未知错误
    MESSAGE_DECODE_FAIL = -2,           // protobuf解析失败，可能是消息格式错误跟服务器定义的不一致
    OBJECT_NOT_ENOUGH = -3,             // 物品（资源）不足
    REQUEST_OVERTIME = -4,              // 请求超时，需要检查请求时间戳
    /// <summary>
    /// Positive code that requires logging in again.
    /// </summary>
    REQUEST_CLEAN_ONRELOAD = 5,         // LOGOUT, 后台数据刷新，需要重新进行登录
    CAN_NOT_FIND_THE_APPLY = -6,        // 没有找到操作的对象，申请加入联盟的人，成员
    CANT_NOT_TRIGGER_WHEN_FULL = -8,          // 无法触发，仓库已经满了
    PVE_NOT_COLLECT = -9,               // PVE战斗未采集
    LEAGUE_IS_SETTLEMENT = -10,         // 联赛赛事已经结算
    NOT_FOUND_ENEMY = -11,              // 未找到对手，说明积分变化了，需要刷新奖杯界面
    ITEM_NOT_ENOUGH = -12,              // 物品数量不足
    FRIENDSHIP_POINT_IS_DONATE = -13,   // 被赠送的用户已经对请求用户赠送过友情点了
    FRIENDSHIP_POINT_IS_RECEIVE = -14,  // 当前用户已经领取过此赠送用户得友情点了
    /// <summary>
    /// Values 15 to 18 are positive, unlike their neighbours.
    /// </summary>
    INVITE_CODE_NULL = 15,              // 邀请码为null
    CHAT_INPUT_LENGTH = 16,             // 输入长度超出限制
    CHAT_INPUT_EMPTY = 17,              // 输入为空
    CHAT_CONNECTING = 18,               // 聊天连接中，稍后重试
    
    // 参数错误
    ERROR_PARAMETER = -1001,            // 参数错误
    DB_EXEC_ERROR = -1002,              // 数据库执行错误
    /// <summary>
    /// The client must update before continuing.
    /// </summary>
    ERROR_APP_VERSION = -1003,          // 应用版本错误需要进行升级
    SERVER_MAINTENANCE = -1004,         // 服务器正在维护
    REDIS_KEY_NOT_IDENTIFY = -1005,     // Redis缓存数据不一致需要刷新
    /// <summary>
    /// The socket was replaced by a newer connection.
    /// </summary>
    SOCKET_TOKEN_WRONG = -1006,         // socket主动重新连接导致的外部socket失效
    RESET_USER_SOCKET_CONNECTION = -1007, // 重置用户socket连接
    SERVER_ERROR = -1008,               // 服务器错误
    
    
    // 用户相关错误
    NOT_FOUND_USER = -1101,             // 没有找到用户
    THIRD_ID_REGISTERED = -1102,        // 第三方账号已经被注册不能绑定账户
    UPLOAD_USER_AVATAR_ERROR = -1103,   // 上传图片失败
    NOT_FOUND_OFFLINE_REWARD = -1104,   // 没有找到离线奖励
    ILLEGAL_NAME = -1105,               // 非法名字
    ILLEGAL_ACCOUNT = -1106,            // 非法账户
    
    // 玩家物理数量错误
    GOLD_NOT_ENOUGH = -1201,            // 金币不足
    DOLLAR_NOT_ENOUGH = -1202,          // 美钞不足
    EXP_NOT_ENOUGH = -1203,             // 经验不足
    FRIENDSHIP_POINT_NOT_ENOUGH = -1204,// 握手值不足
    HONOR_NOT_ENOUGH = -1205,           // 荣耀值不足
    
    // ProductLine错误
    ILLEGAL_LINE_INSTANCE_ID = -1301,   // 非法处理对象ID
    COLLECT_COUNT_NOT_ENOUGH = -1302,   // 收集次数不足
    ILLEGAL_MANTO_ID = -1401,           // Manto对象非法
    UNLOCK_NOT_FINISH = -1402,          // Manto未完成解锁任务无法使用
    ORE_NOT_ENOUGH = -1403,             // 矿石未集齐不能解锁
    UNLOCK_LEVEL_NOT_ENOUGH = -1404,    // 解锁需要开发等级
    FINISH_MANTO_AD_LIMIT = -1405,      // 结束manto广告，达到上限
    ORE_NOT_UNLOCK = -1406,             // 矿石还未解锁，requestMine
    MILEAGE_REWARD_HAS_CLAIM = -1407,   // 马路旅程奖励已经领取
    MILEAGE_REWARD_GOLD_NOT_UP_TO_MARK = -1408, // 矿石等级未达到马路旅程要求
    
    // 升级Storage错误
    STORAGE_REACH_LIMIT = 1501,         // 仓库满了
    STORAGE_TOP_LEVEL = -1502,          // 到达顶级

    // Foreman错误
    NOT_ASSIGN_FOREMAN = -1601,         // 没有分配牛仔！
    FOREMAN_ASSIGNED = -1602,           // 牛仔已派工
    ILLEGAL_FOREMAN_INSTANCE_ID = -1603, // 无效的牛仔ID
    CANT_NOT_TRIGGER_SKILL = -1604,     // 当前不能触发技能
    NOT_CONSUME_SAME_INSTANCE_ID = -1605,   // 被消耗的牛仔不能是自己
    /// <summary>
    /// Positive 1609.
    /// </summary>
    FOREMAN_SKILL_NOT_NEED_SPEED_UP_COOL_DOWN = 1609, // 牛仔技能不需要加速冷却
    FOREMAN_IS_MAX_GRADE = -1610,       // 牛仔升级到最高级

    CONSUME_COUNT_NOT_ENOUGH = -1611,   // 消耗数量不足
    GRADE_NOT_SAME = -1612,             // 进阶不一致
    FOREMAN_NOT_MAX_LEVEL = -1613,      // 牛仔等级没满级
    FOREMAN_LEVEL_AND_SKILL_LEVEL_IS_MAX_LEVEL = -1614,   // 牛仔等级和技能等级均满级
    FOREMAN_GRADE_AND_SKILL_LEVEL_IS_MAX = -1615,   // 牛仔进阶程度和技能进阶程度都为最高
    FOREMAN_IS_MAX_LEVEL = -1616,                   // 牛仔等级最高了
    FOREMAN_IS_MAX_TIER = -1617,                    // 牛仔到达最高阶
    FOREMAN_NOT_MAX_TIER = -1618,                   // 牛仔还没到最高阶
    FOREMAN_NOT_UPGRADE_TIER = -1619,               // 牛仔不需要提升阶层
    NOT_CAN_FAST_USE_FOEEMAN_SKILL = -1620,   // 不能运行快速发动牛仔技能

    
    // 材料错误
    MATERIAL_NOT_ENOUGH = -1701,        // 材料不足
    
    // 贸易错误
    ILLEGAL_TRADE_ID = -1901,           // 无效的交易ID
    CANNOT_REFRESH = -1902,             // 不能刷新（已完成或者有正在进行的交易）
    TRADE_HAVE_NOT_UNLOCKED_PRODUCT = -1903,   // 交易中的产品未解锁
    CANNOT_COMPLETE = -1904,            // 交易不能完成（原因：组件不足）
    TRADE_IN_COOL_DOWN = -1905,         // 交易冷却中
    TRADE_NOT_NEED_COOL_DOWN = -1906,   // 交易不需要冷却
    
    // 加速错误
    SPEED_UP_TYPE_WRONG = -2101,        // 加速的配置类型不正确
    ALREADY_SPEED_UP = -2102,           // 已经加速过了
    SPEED_UP_REACH_LIMIT = -2103,       // 加速达到上限
    SPEED_UP_SKILL_NOT_UNLOCK = -2104,  // 加速技能功能未解锁
    
    // 握手错误
    CAN_NOT_SEARCH_NICKNAME = -2201,    // 不能搜索自己
    CAN_NOT_ADD_YOURSELF = -2202,       // 不能添加自己为好友
    HAS_ALREADY_BEEN_FRIEND = -2203,    // 已经是朋友关系了
    FRIEND_NUM_IS_MAX = -2204,          // 朋友达到上限
    /// <summary>
    /// Positive 2205 is the same value as SHARE_LINK_YOUR_FRIEND_NUM_IS_MAX. Duplicate enum values
    /// compare equal, and ToString may return either name.
    /// </summary>
    YOUR_FRIEND_NUM_IS_MAX = 2205,      // 对方朋友达到上限
    ILLEGAL_CONFIRM_FRIEND = -2206,     // 无效的同意好友请求
    NOT_YOUR_FRIEND = -2207,            // 不是你的朋友昂
    SOCIAL_REWARD_ALREADY_GET = -2208,  // 化友情点奖励已经领取了
    FRIENDSHIP_POINT_DONATE_COUNT_LIMIT = -2211,//友情点赠送次数已到达上限
    FRIENDSHIP_POINT_RECEIVE_COUNT_LIMIT = -2212,//友情点领取次数已到达上限
    
    // NodeLink
    SHARE_LINK_CAN_NOT_ADD_YOURSELF = 2202,       // 不能添加自己为好友
    SHARE_LINK_FRIEND_NUM_IS_MAX = 2204,          // 朋友达到上限
    SHARE_LINK_YOUR_FRIEND_NUM_IS_MAX = 2205,      // 对方朋友达到上限
    
    // 二期武器
    ILLEGAL_WEAPON_ID = -2401,          // 不存在的武器
    WEAPON_IS_MAX_LEVEL = -2402,        // 武器已经是最大等级了
    WEAPON_IS_EQUIP_BATTLE_TEAM_FOREMAN = -2403,    // 牛仔身上已经装配武器不能被升级
    WEAPON_NOT_MAX_LEVEL = -2404,       // 武器不是最大等级
    WEAPON_IS_MAX_GRADE = -2405,        // 武器是最高品阶
    NEED_UPGRADE_WEAPON_CAN_NOT_CONSUME = -2406,        // 需要升级的武器必须有等级
    
    // 二期护甲
    ILLEGAL_ARMOR_ID = -2501,          // 不存在的甲
    ARMOR_IS_MAX_LEVEL = -2502,        // 武甲已经是最大等级了
    ARMOR_IS_EQUIP_BATTLE_TEAM_FOREMAN = -2503,    // 牛仔身上已经装配甲不能被升级
    ARMOR_NOT_MAX_LEVEL = -2504,       // 甲不是最大等级
    ARMOR_IS_MAX_GRADE = -2505,        // 甲是最高品阶
    NEED_UPGRADE_ARMOR_CAN_NOT_CONSUME = -2506,        // 需要升级的甲必须有等级
    
    // USER_VIP 
    USER_NOT_VIP = -2701,               // 不是VIP用户
    CAN_NOT_USE_VIP_PRIVILEGE = -2702,   // VIP可以使用这个特权但是还没有用
    
    
    // 牛仔邦 Cowboy Package
    COWBOY_PACKAGE_NOT_ENOUGH = -2901,  // Cowboy Package Not enough
    COWBOY_PACKAGE_SIPHON_REWARD_COUNT_NO_CANT_GET = -2902, //  SIPHON次数不足不能领取此次奖励
   
    // 邮件
    ILLEGAL_MAIL_ID = -3001,            // 非法的邮件ID
    ALREADY_CLAIM_MAIL_REWARD = -3002,  // 邮件奖励已经领取了
    MAIL_CONTENT_ID_IS_EXIST = -3003,   // 邮件内容ID已经存在
    
    // Payment内支付校验
    NOT_VALID_GOOGLE_IAP = -3201,        // 非法的google收据
    NOT_VALID_IOS_IAP = -3202,          // 非法的iOS收据
    NOT_VALID_IOS_IAP_NOTIFICATION = -3203, // 校验IAP收据失败
    
    // Payment 内充值校验
    ILLEGAL_PRODUCT_ID = -3301,         // 非法的充值物品ID
    ILLEGAL_PRODUCT_TYPE = -3302,       // 不合法的充值的类型
    
    // Complex 燃料棒兑换
    ILLEGAL_COMPLEX_ID = -3501,         // 非法复合体ID
    ILLEGAL_FUSESlOT_ID = -3502,        // 非法complexSlots表ID
    FUSESlOT_INSUFFICIENT = -3503,      // FuseSlot不足
    COMPLEX_COLLECT_TIME_INSUFFICIENT = -3504,  // Complex采集时间不足
    FUSESlOT_IS_UNLOCK = -3505,         // FuseSlot已经解锁
    FUSESlOT_NOT_COMPLEX = -3506,       // FuseSlot燃料棒类型错误
    COMPLEX_NOT_ENOUGH = -3507,         // Complex数量不足
    COMPLEX_IS_NOT_UNLOCK = -3508,      // Complex未解锁
    NOT_NEED_SPEEDUP = -3509,          // Complex没达到合成时间
    
    // Vengeance 复仇功能
    LOG_ID_NOT_ENEMY_ID = -3601,        // 战斗ID 不是 敌人ID
    NO_EXIST_LOG_ID = -3602,            // 战斗ID 不存在
    NOT_VENGEANCE_CONDITION = -3603,    // 战斗ID 不预置Vengeance条件
    ILLEGAL_ENEMY_ID = -3604,           // 非法敌人ID
    
    // League
    ILLEGAL_LEAGUE_DEFENSIVE_LOG_ID = -3701,    // 防守记录ID无效
    LEAGUE_CANNOT_REVENGE = -3702,              // 联赛期间禁止复仇
    HAVE_ALREADY_DEFEATED_ENEMY = -3703,        // 玩家已经打败了目标
    AND_ENEMY_NOT_IN_SAME_GROUP = -3704,        // 玩家和敌人不在同一个分组(百分比必须在分组内)
    NOT_FOUND_LEAGUE_ID = -3705,                // 没有找到联赛ID
    
    // MailContent CMS表相关
    ILLEGAL_OPERATE_SIGNATURE = -3801,          // 非法操作签名
    ILLEGAL_LOGIN_REWARD_START_TIME = -3802,    // 登录奖励开始时间
    ILLEGAL_LOGIN_REWARD_END_TIME = -3803,      // 登录奖励结束时间
    UPDATE_MAIL_CONTENT_EXTRA_DATA_WRONG_FORMAT = -3805, // 更新邮件额外内容数据格式不正确
    UN_MODIFIABLE_MAIL = -3806,                 // 不可修改的邮件
    ILLEGAL_OPERATE_TYPE = -3807,               // 非法操作类型
    
    
    
    // 商店
    PRODUCT_NOT_SELL = -3901,  //  道具暂时未出售
    
    // 达到邮件广告次数上限
    WATCH_AD_REWARDS_COUNT_REACH_LIMIT = -4001,
    
    // SpinManto功能
    SPIN_MANTO_REWARD_NOT_UNLOCK = -4002,   // 没解锁
    SPIN_MANTO_REWARD_REACH_LIMIT =-4003,   // 达到上线
    
    // 加速GoldLine
    SPEED_GOLD_LINE_COOL_DOWNING = -4004,   // 加速GoldLine冷却中
    UPGRADE_COWBOY_COOL_DOWNING = -4005,    // 提升Cowboy冷却中
    
    // West商店
    WEST_SHOP_WATCH_AD_COUNT_REACH_LIMIT = -4006,   // WESTSHOP刷新次数达到上限
    
    // 食物管线
    FOOD_NOT_ENOUGH = -4101,        // 食物数量不足
    ILLEGAL_FOOD_ID = -4102,        // 无效食物ID
    FOOD_TYPE_NOT_GRADE = -4103,    // 食物类型不能合成更高级食物

    // decoration 装饰系统
    ILLEGAL_DECORATION_ID= -4201,        //  无效DecorationID
    DECORATION_IS_ASSIGN = -4202,        // 装饰已经被分配
    DECORATION_BUY_LIMIT = -4203,        // 装饰购买达到上限
    
    // alliance联盟系统
    ALREADY_IN_ALLIANCE = 4301,                         // 您已加入联盟
    NOT_FOUND_ALLIANCE_ID = -4302,                      // 没有找到联盟ID
    ALLIANCE_CAN_NOT_JOIN = -4303,                      // 禁止加入
    UNDER_REVIEW = 4304,                                // 条件不符合成功申请进入联盟 
    ALLIANCE_MEMBER_OVER_LIMIT = 4305,                  // 联盟人数已达上限,无法加入
    JOIN_ALLIANCE_LEVEL_NOT_ENOUGH = -4306,             //加入联盟等级不够
    INVALID_ALLIANCE = -4307,                           // 你的联盟已被解散
    NOT_QUIT_NEED_TRANSFER_ROLE = -4308,                // 不能退出联盟,需要转移职位
    OPERATING_INSUFFICIENT_AUTHORITY = -4309,           //操作联盟权限不足
    NO_APPLICATION_INFO = -4310,                        // 没找到申请信息
    ALLIANCE_TRADE_IS_COOL_DOWN = -4311,                //联盟交易冷却中
    ILLEGAL_ALLIANCE_TRADE_ID = -4312,                  //不存在此联盟交易
    ILLEGAL_ALLIANCE_MEMBER_ID = -4313,                 //不存在此成员
    ALLIANCE_TRADE_CANT_DONATE = 4314,                  // 联盟交易中不能捐赠
    ALLIANCE_TRADE_NOT_FINISH = -4315,                  //联盟交易未完成不能领取奖励
    ALLIANCE_TRADE_NO_DONATE = -4316,                   //联盟交易没有捐赠不能领取奖励
    ALLIANCE_TRADE_CLAIMED = -4317,                     //已经领取过联盟交易奖励了
    SEND_MAIL_IS_LIMIT = -4318,                         //发送邮件次数已达上限
    ILLEGAL_CHANGE_ROLE = -4319,                        //不能任命会长
    NOT_KICK_LEADER = -4320,                            // 不能踢出会长

    // alliance shareLink
    SHARE_LINK_ALREADY_IN_ALLIANCE = 4321,              // 您已加入联盟
    SHARE_LINK_ALLIANCE_MEMBER_OVER_LIMIT = 4322,       // 联盟人数已达上限,无法加入
    SHARE_LINK_INVALID_ALLIANCE = 4323,                 // 你的联盟已被解散
    NO_ALLIANCE = -4324,                                // 没有联盟
    ALLIANCE_NO_UNLOCK =-4325,                          // 联盟功能未解锁
    
    // 联盟商店
    ALLIANCE_SHOP_BUY_COUNT_IS_OVER_LIMIT = -4401,      //联盟商店购买道具次数已上限
    
    //签到
    ALREADY_CHECK_IN = -4501,                           //已经签到过了
    
    // CDKEY
    ILLEGAL_CD_KEY = 4601,                              //不存在CDKEY
    CD_KEY_INVALID = 4602,                              //此CDKEY不能再使用
    
    // 礼包
    GIFT_PACK_INVALID = -4701,                          // 权益不匹配
    GIFT_PACK_BUY_LIMIT = -4702,                        // 该物品限购状态
    
    
    //WEST LIKE 商店
    WEST_SHOP_CAN_NOT_REFRESH = -4801,                  // WEST商店不可刷新
    ILLEGAL_WEST_SHOP_SLOT_ID = -4802,                  // WEST商店物品不存在
    WEST_SHOP_SLOT_BOUGHT = -4803,                      // WEST商店该物品已经被购买过了
    WEST_SHOP_SLOT_NOT_UNLOCK = -4804,                  // WEST商店物品未解锁
    WEST_SHOP_SLOT_IS_UNLOCK = -4805,                   // WEST商店物品已经解锁
    WEST_SHOP_NOT_UNLOCK = -4806,                       // WEST商店未解锁
    ILLEGAL_REFRESH_TYPE = -4807,                       // WEST商店非法刷新类型
    WEST_SHOP_SLOT_CAN_NOT_BUY_BY_ADS = 4808,           // WEST商店物品不能被广告刷新
    
    // 挑战
    ILLEGAL_CHALLENGE_ID = -4901,            // 不存在的挑战ID
    CHALLENGE_ALREADY_GET_ALL_REWARD = -4902,            // 挑战所有奖励已经被领取过了
    CHALLENGE_NO_CAN_GET_REWARD = -4903,            // 暂时没可领取的挑战奖励
    ILLEGAL_CONDITION_ID = -4904,            // 条件ID非法
    
    // COWBOY_PIECE
    COWBOY_PIECE_NOT_ENOUGH = -5001,        // COWBOY_PIECE数量不足
    
    // LEVEL章节
    CHAPTER_AND_STAGE_IS_MAX = -5101,       // 章节和关卡都是最大关卡
    
     // 分享次数奖励
    SHARE_COUNT_REWARD_REACH_LIMIT = -5201, // 达到上限

    // 突袭层数
    LAYER_IS_MAX = -5301,                   //  突袭层数已经是最大层数
    RAID_NOT_UNLOCK = -5401,                // 突袭未解锁
    RAID_ID_NOT_UNLOCK = -5402,             // 突袭ID未解锁
    STAGE_NOT_UNLOCK = -5403,               // 突袭ID的某一小层未解锁
    BATTLE_COUNT_NOT_ENOUGH = -5404,        // 突袭战斗次数不足
    BUY_REFRESH_COUNT_ALREADY_LIMIT = -5405,           // 次数已购买上限
    
    // DAILY_QUESTS 日常任务
    CAN_NOT_GET_DAILY_QUESTS_REWARD = -5501,    // 还没完成不能领取
    // 英雄出征模式
    ILLEGAL_BATTLE_MODE = -5601,            // 非法的战斗模式
    
    // 加速矿石订单
    ILLEGAL_ORDER_ORE_ID = -5701,           // 非法的物品ID
    
    // 加速组件
    ILLEGAL_SPEEDUP_PROP_ID = -5801,          // 非法的加速道具
    SPEEDUP_PROP_COUNT_NOT_ENOUGH = -5804,    // 数量不足
    SPEEDUP_PROP_NOT_UNLOCK = -5805,          // 未解锁
    
    // 邀请码
    ILLEGAL_INVITE_CODE       = 5901,        //　不存在的邀请码
    INVITE_CODE_ILLEGAL       = 5902,        //  邀请码非法
    INVITE_CODE_REWARD_ALREADY_GET  = 5903,     // 邀请码奖励已经领取了
    ITEM_ID_REWARD_ALREADY_LIMIT = -5904,       // 物品ID奖励达到上限
    ITEM_ID_REWARD_CAN_NOT_GET = -5905,         // 物品ID奖励不能被领取
    ILLEGAL_ITEM_ID = -5906,                    // 物品ID奖励不存在
    CANT_NO_GET_SELF_INVITE_CODE_REWARD = 5907, // 不能领取自己的邀请码奖励
    
    // 宝箱、悬赏与道具 (checked by the client before it sends)
    CHEST_NOT_EXIST = -6001,                    // 槽位没有宝箱
    CHEST_UNLOCKING = -6002,                    // 已有宝箱在解锁中
    SLOT_CHEST_NOT_UNLOCKING = -6003,           // 宝箱不在解锁中
    BOUNTY_NOT_FINISH = -6101,                  // 悬赏未完成
    ITEM_CANNOT_SPEEDUP = -6201,                // 物品不能加速
}
