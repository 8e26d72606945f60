/// <summary>
/// Main channel codes and sub-message codes share this one enum, so values are compared only by
/// number. A main code and a sub code with the same number are the same enum value as far as C# is
/// concerned. Any change to a number must match what the server sends, because each value is a wire
/// code.
/// </summary>
public enum CMD_GAME
{
    /* 协议类型 */ 
    MAIN_G_ENTER_ENV = 30001, /// 进入环境
	MAIN_G_LEAVE_ENV = 30002, /// 离开环境
    MAIN_G_HEART_BEAT = 30003, /// 心跳
    MAIN_G_SYNC_DATA = 30100, /// 同步数据
    MAIN_G_CTRL_UI = 30101, /// 控制ui
    MAIN_G_APPLY_UPGRADE_CITY = 30200, /// 城市建筑升级
    MAIN_G_BUILDING_EVENT_CITY = 30300, /// 城市建筑相关
    MAIN_G_MASTER_EVENT_CITY = 30400, /// 主公相关
    MAIN_G_FIGHTING_EVENT = 30500, /// 史莱姆副本相关
    MAIN_G_EVENT_CITY = 30600, /// 事件城市
    MAIN_G_CHAT_CITY = 30700, /// 聊天相关
    MAIN_G_DUPLICATE_EVENT = 30800, /// 副本城市
	MAIN_G_REGION_EVENT_CITY = 30900, /// 区域城市
	/// <summary>
	/// This main code has the same value, 31000, as SUB_G_FIGHTING_PVE. As a result,
	/// CMD_GAME.MAIN_G_TASK_EVENT_CITY == CMD_GAME.SUB_G_FIGHTING_PVE is true. A switch over
	/// CMD_GAME cannot list both as separate case labels. ToString on 31000 may return either name.
	/// </summary>
	MAIN_G_TASK_EVENT_CITY = 31000, /// 任务事件
	MAIN_G_DAILY_EVENT = 31100,	///日常事件
	MAIN_G_PVP_EVENT = 31200, ///竞技场
	MAIN_G_MARKET_EVENT_CITY = 31300, /// 市场相关
	MAIN_G_PET_EVENT_CITY = 31400, ///伙伴城市
	MAIN_G_EMAIL_EVENT_CITY = 31500,	///邮件系统
	MAIN_G_VIP_EVENT_CITY = 31600,	///VIP
	MAIN_G_ACTIVE_EVENT_CITY = 31700, ///活动
	MAIN_G_WORSHIP_EVENT_CITY = 31800,	///膜拜
	MAIN_G_CUSTOMER_FEEDBACK = 31900,	///客服反馈
	MAIN_G_FRIEND_EVENT = 32000,	///好友模块
	MAIN_G_RES_GRAB = 32100,	///掠夺资源
	MAIN_G_TEAM_DUPLICATE = 32200, ///组队副本
	MAIN_G_FIGHTTEAM_EVENT = 32300,	///战队
	MAIN_G_TOP_ENV = 32400,	///排行榜
	MAIN_G_ELEMENT_TOWER = 32500,	///元素神殿
	MAIN_G_ELEMENT_POWER = 32600,	///元素族
    MAIN_G_WORLD_BOSS = 32700, //国王战
	MAIN_G_CROSS_SERVER = 32900,//跨服战活动
    MAIN_G_DRAGON_BALL = 33000, //龙珠
    MAIN_G_ISLAND = 33100, // 怪物岛异尘迷境
    MAIN_G_SEEK = 33200, //五行塔
    MAIN_G_COOLDOWN = 14, /// 冷却时间数据槽
    /* 服务类型 */
    SUB_G_PLAYER_DATA = 1000, /// 玩家数据
    SUB_G_FIGHTTEAM_DATA = 1001, /// 战队数据
    SUB_G_MB_CONTENT = 2000, /// 弹窗内容
    SUB_G_TOAST_CONTENT = 2001, /// toast消息
    
    /// <summary>
    /// These packet codes sit below the 1000 and 2000 data codes in value even though they are
    /// listed after them. Explicit values make the order of declaration irrelevant here.
    /// </summary>
    SUB_G_ELMATTR_INFO = 86,    /// 自己的元素属性包信息
    SUB_G_BATTLEFLAG_INFO = 87, /// 战斗旗数据包
    SUB_G_ELMPOWER_INFO = 88,   //元素之力数据包
    SUB_G_COOLDOWN_INFO = 89,   /// 冷却时间数据包
    SUB_G_EQUIP_INFO = 90,      /// 装备信息数据包
    SUB_G_BUFF_INFO = 91,       /// BUFF信息数据包
    SUB_G_EQUIPED_ITEM_INFO = 92, /// 装备栏物品信息数据包
    SUB_G_EQUIPED_SKILL_INFO = 93, /// 装备栏技能信息数据包
    SUB_G_SKILL_INFO = 94,      /// 技能信息数据包
    SUB_G_TALENT_INFO = 95,     /// 天赋信息数据包
    SUB_G_ITEM_INFO = 96,       /// 物品信息数据包
    SUB_G_ARMY_INFO = 97,       /// 军团信息数据包
    
    SUB_G_DUPLICATE_INFO = 100,        /// 副本信息
    SUB_G_REGION_INFO = 101,           /// 区域信息
    SUB_G_TASK_INFO = 102,            /// 任务信息
    SUB_G_DAILY_QUEST = 103,	/// 任务信息
    SUB_G_ACTIVE_DATA = 105, ///活跃度数据
    SUB_G_SHOPPING_INFO = 111,          /// 商城信息
    SUB_G_BLACK_MARKET_REFRESH_TIME = 112, /// 黑市刷新时间
    SUB_G_ENCHANT_DATA = 114,           /// 附魔数据包
    SUB_G_SHOPPING_MALL_INFO = 115,  /// 商城物品信息
    SUB_G_SHOPPING_BLACKMARKET_INFO = 116,//黑市物品信息

    SUB_G_FRIEND_INFO = 117, ///好友信息
    SUB_G_FRIEND_REQ = 118, ///好友请求列表
    SUB_G_FRIEND_BLACKNAME = 119, ///黑名单

    SUB_G_ENTER_FAIL = 10000, /// 进入失败
	SUB_G_ENTER_SUC = 10001, /// 进入成功
    SUB_G_MASTER_INFO = 10002, /// 主公信息
    SUB_G_UPGRADING_BUILDING_INFO = 10003, /// 正在升级的建筑信息
    SUB_G_BUTTLE_STATUS_INFO = 10004, /// 战斗状态信息
    SUB_G_BUILDING_INFO = 10005, /// 建筑信息
	SUB_G_ENTER_FINISH = 10006, /// 进入结束
    SUB_G_PRODUCTING_BUILDING_INFO =10007,///正在产出的建筑信息
    SUB_G_EVENTS = 10008,  ///主城事件
	SUB_G_SIGN_INFO = 10009, ///签到信息
	SUB_G_REPEAT_LOGIN = 10010, ///重复登录
	SUB_G_PLAY_FULL = 10011,	///游戏人数已满
	SUB_G_FORCE_EXIT = 10012,	///退出某副本
    SUB_G_FUNCTION_OPEN = 10013,  ///功能开启提示
    SUB_G_MARKET_PARSONAL = 10014, ///市场个人信息
    SUB_G_ANNOUNCEMENT = 10015, ///系统公告
    SUB_G_ENCHANT_REWARD_DATA = 10016, ///附魔奖励数据包
    SUB_G_TITLE_DATA =10017,        ///称号数据
    SUB_G_ISLAND_DATA = 10018, //怪物岛数据
    SUB_G_TITLE_LIST = 10019, ///称号列表
    SUB_G_SEEK_DATA = 10020, ///五行塔数据
    SUB_G_MASTER_FIGHTADD = 10021, ///主公属性加成
    SUB_G_ACTIVENOTICE = 10022, ///活动公告

    /// Room Upgrading 升级建筑
    SUB_G_APPLY_UPGRADE_BUILD_FAIL = 11110, /// 升级建筑失败
    SUB_G_APPLY_UPGRADE_BUILD_SUC = 11111, /// 升级建筑成功
    SUB_G_UPGRADE_BUILD_FINISH = 11112, /// 升级建筑结束
    SUB_G_UPGRADE_SPEED_UP = 11113, /// 升级建筑加速
    SUB_G_UPGRADE_SPEED_UP_FAIL = 11114, /// 升级建筑加速失败
    SUB_G_UPGRADE_SPEED_UP_SUC = 11115, /// 升级建筑加速成功
    SUB_G_APPLY_UPGRADE_BUILD = 11116, ///升级建筑请求
    SUB_G_UPGRADE_SPEED_UP_REQUEST = 11117, ///升级建筑加速请求

    /// 文明功能
    SUB_G_CIVILUPGRADE = 12020,//文明升级
    /// <summary>
    /// This follows the base, +1 fail, +2 success pattern from 12020.
    /// </summary>
    SUB_G_CIVILUPGRADE_FAIL = 12021,//文明升级失败
    SUB_G_CIVILUPGRADE_SUC = 12022,//文明升级成功

    ///  Product 产出数据  功能
    SUB_G_BUILDING_PRODUCT = 13023, /// 开始建筑培育产出
    SUB_G_BUILDING_PRODUCT_FAIL = 13024, /// 建筑培育产出失败
    SUB_G_BUILDING_PRODUCT_SUC = 13025, /// 建筑培育产出成功
    SUB_G_BUILDING_PRODUCT_CAN_HARVEST = 13026, /// 建筑培育产出可以收获
    SUB_G_BUILDING_PRODUCT_APPLY_FINISH = 13027, /// 建筑培育产出可以请求工人完成
    SUB_G_BUILDING_PRODUCT_FINISH = 13028, /// 建筑培育产出完成
    SUB_G_BUILDING_PRODUCT_SPEED_UP = 13029, /// 建筑培育产出加速
    SUB_G_BUILDING_PRODUCT_SPEED_UP_FAIL = 13030, /// 建筑培育产出加速失败
    SUB_G_BUILDING_PRODUCT_SPEED_UP_SUC = 13031, /// 建筑培育产出加速成功
    SUB_G_BUILDING_PRODUCT_GAIN_FAIL = 13032, /// 建筑培育产出完成失败
	SUB_G_BUILDING_PRODUCT_SPEED_UP_REQUEST = 13033, ///请求加速
    SUB_G_BUILDING_CAVE_PRODUCT_SUC = 13034, ///水晶洞产出成功
    SUB_G_BUILDING_CAVE_PRODUCT_FINISH = 13035, ///水晶洞产出完成

    /// Master 主公模块
    SUB_G_MASTER_RESOURCE = 14000, /// 主公资源
    SUB_G_MASTER_STAMINA_RECOVER = 14001, /// 主公体力恢复
    SUB_G_MASTER_SKILLSLOT_INC = 14002, /// 技能栏开放

    /// VIP充值
    SUB_G_MASTER_CHARGE = 14100, /// 点击充值
    SUB_G_MASTER_CHARGE_TIMEOUT = 14101, /// 点击充值超时
    SUB_G_MASTER_CHARGE_SUC = 14102, /// 充值成功
    SUB_G_MASTER_CHARGE_ORDER = 14103, ///充值宝石消息
    SUB_G_MASTER_CHARGE_FAIL = 14104, ///充值失败，
    SUB_G_MASTER_CHARGE_ORDER_EX = 14105,/// principius wxOrder
    SUB_G_MASTER_CHARGE_VG = 14110, /// vgame充值请求
    SUB_G_MASTER_CHARGE_EX = 14111, /// 扩展充值请求
    SUB_G_MASTER_CHARGE_APPLE = 14115, /// 苹果内购
    SUB_G_MASTER_CHARGE_GOOGLE = 14116, /// 谷歌内购
    SUB_G_MASTER_CHARGE_INFO_GET = 14117, ///获取一次充值信息

    /// 主公升阶
    SUB_G_MASTER_UPGRADE = 14150, /// 主公升阶
    SUB_G_MASTER_UPGRADE_FAIL = 14151, /// 主公升阶失败
    SUB_G_MASTER_UPGRADE_SUC = 14152, /// 主公升阶成功
    SUB_G_MASTER_ANOTHER_INFO = 14153, /// 其他主公信息
    SUB_G_MASTER_ERROR_INFO = 14154, /// 数据错误

    /// 战队旗升阶
    SUB_G_BATTLE_FLAG_UPGRADE = 14160, /// 战队旗升阶
    SUB_G_BATTLE_FLAG_UPGRADE_FAIL = 14161, /// 战队旗升阶失败
    SUB_G_BATTLE_FLAG_UPGRADE_SUC = 14162, /// 战队旗升阶成功

    /// 学习天赋
    SUB_G_LEARN_TALENT = 15160, /// 天赋学习
    SUB_G_LEARN_TALENT_FAIL = 15161, /// 天赋学习失败
    SUB_G_LEARN_TALENT_SUC = 15162, /// 天赋学习成功

    /// 晋升官职
    SUB_G_RANK_UPGRADE = 15170, /// 晋升官职
    SUB_G_RANK_UPGRADE_FAIL = 15171, /// 晋升官职失败
    SUB_G_RANK_UPGRADE_SUC = 15172, /// 晋升官职成功
    SUB_G_RANK_SALARY_PUSH = 15173, /// 领取官职工资PUSH
    SUB_G_RANK_REQ_SALARY = 15174, /// 请求领取工资
    SUB_G_RANK_REQ_FAIL = 15175, /// 请求领取工资失败

    /// 学习技能
    SUB_G_LEARN_SKILL = 16180, /// 技能学习
    SUB_G_LEARN_SKILL_FAIL = 16181, /// 技能学习
    SUB_G_LEARN_SKILL_SUC = 16182, /// 技能学习

    /// 装备技能
    SUB_G_EQUIP_SKILL = 17190, /// 技能装备
    SUB_G_EQUIP_SKILL_FAIL = 17191, /// 技能装备失败
    SUB_G_EQUIP_SKILL_SUC = 17192, /// 技能装备成功

    /// 重置技能
    SUB_G_RESET_SKILL = 17200, /// 重置技能
    SUB_G_RESET_SKILL_FAIL = 17201, /// 重置技能失败
    SUB_G_RESET_SKILL_SUC = 17202, /// 重置技能成功

    /// 附魔
    SUB_G_ENCHANT = 17210, /// 附魔
    SUB_G_ENCHANT_FAIL = 17211, /// 附魔失败
    SUB_G_ENCHANT_SUC = 17212, /// 附魔成功

    /// 附魔奖励
    SUB_G_ENCHANT_REWARD = 17221, /// 附魔洗练
    SUB_G_ENCHANT_REWARD_FAIL = 17222, /// 附魔洗练失败
    SUB_G_ENCHANT_REWARD_SUC = 17223, /// 附魔洗练成功
    SUB_G_ENCHANT_REWARD_ATTR = 17224, /// 附魔洗练属性

    /// 冷却时间
    SUB_G_CD_DATA = 18000, /// 冷却时间数据包

    /// 物品模块
    SUB_G_SORT_BAG = 20200, /// 整理包裹
    SUB_G_SORT_BAG_FAIL = 20201, /// 整理包裹失败
    SUB_G_SORT_BAG_SUC = 20202, /// 整理包裹成功

    SUB_G_USE_ITEM = 20210, /// 使用物品
    SUB_G_USE_ITEM_FAIL = 20211, /// 使用物品失败
    SUB_G_USE_ITEM_SUC = 20212, /// 使用物品成功
    SUB_G_USE_ITEM_BUFF = 20213, /// 使用物品BUFF
    SUB_G_USE_ITEM_LOSE_BUFF = 20214, /// 使用物品BUFF失效
    SUB_G_USE_ITEM_BROADCAST = 20215, /// 使用物品广播

    SUB_G_MOVE_ITEM = 21220, /// 物品移动
    SUB_G_MOVE_ITEM_FAIL = 21221, /// 物品移动失败
    SUB_G_MOVE_ITEM_SUC = 21222, /// 物品移动成功

    SUB_G_INC_BAGSLOT = 21230, /// 扩建物品包裹
    SUB_G_INC_BAGSLOT_FAIL = 21231, /// 扩建物品包裹失败
    SUB_G_INC_BAGSLOT_SUC = 21232, /// 扩建物品包裹成功

    SUB_G_SMITHING_EQUIP = 21240, /// 打造装备
    SUB_G_SMITHING_EQUIP_FAIL = 21241, /// 打造装备失败
    SUB_G_SMITHING_EQUIP_SUC = 21242, /// 打造装备成功

    SUB_G_FORGE_EQUIP = 21250, /// 锻造装备
    SUB_G_FORGE_EQUIP_FAIL = 21251, /// 锻造装备失败
    SUB_G_FORGE_EQUIP_SUC = 21252, /// 锻造装备成功
    SUB_G_FORGE_EQUIP_CONFIRM = 21253, /// 锻造装备失败确认

    SUB_G_EMBED_EQUIP = 21260, /// 镶嵌装备
    SUB_G_EMBED_EQUIP_FAIL = 21261, /// 镶嵌装备失败
    SUB_G_EMBED_EQUIP_SUC = 21262, /// 镶嵌装备成功

    SUB_G_PUNCH_EQUIP = 21270, /// 穿孔装备
    SUB_G_PUNCH_EQUIP_FAIL = 21271, /// 穿孔装备失败
    SUB_G_PUNCH_EQUIP_SUC = 21272, /// 穿孔装备成功

    SUB_G_INHERIT_EQUIP = 21280, /// 传承装备
    SUB_G_INHERIT_EQUIP_FAIL = 21281, /// 传承装备失败
    SUB_G_INHERIT_EQUIP_SUC = 21282, /// 传承装备成功

    SUB_G_ARMY_UP_GRADE = 21290, /// 兵种升级
    SUB_G_ARMY_ADVANCED = 21291, /// 兵种进阶
    SUB_G_ARMY_RETURN_INFO = 21292, /// 兵种升级或进阶失败通知
    SUB_G_UPDATA_ARMY_INFO = 21293, /// 刷新兵种信息

    SUB_G_SIGN_REWARD = 21300, /// 签到奖励
    SUB_G_SIGN_REWARD_FAIL = 21301, /// 签到奖励失败
    SUB_G_SIGN_REWARD_SUC = 21302, /// 签到奖励成功

    SUB_G_DAILY_REWARD = 21310, /// 日常签到奖励
    SUB_G_DAILY_REWARD_FAIL = 21311, /// 日常签到奖励失败
    SUB_G_DAILY_REWARD_SUC = 21312, /// 日常签到奖励成功

    SUB_G_SELL_ITEM = 21320, /// 出售物品
    SUB_G_SELL_ITEM_FAIL = 21321, /// 出售物品失败
    SUB_G_SELL_ITEM_SUC = 21322, /// 出售物品成功

    SUB_G_CLEAR_CD = 21330, /// 清除CD
    SUB_G_CLEAR_CD_FAIL = 21331, /// 清除CD失败
    SUB_G_CLEAR_CD_SUC = 21332, /// 清除CD成功

    /// <summary>
    /// Only the request code exists in this slot. 21341 and 21342 are not defined in this enum.
    /// </summary>
    SUB_G_CHEST_ITEM = 21340, /// 开宝箱

    SUB_G_EAT_ELM = 21350, /// 吞噬元素
    SUB_G_EAT_ELM_FAIL = 21351, /// 吞噬元素失败
    SUB_G_EAT_ELM_SUC = 21352, /// 吞噬元素成功
    /// <summary>
    /// 21353 extends the eat-element group past the usual fail/success pair.
    /// </summary>
    SUB_G_ELM_CHANGE = 21353, /// 元素数量变化

    SUB_G_EAT_SOMEELM = 21360, /// 吞噬部分元素
    SUB_G_EAT_ALLELM = 21361, /// 吞噬所有元素

    SUB_G_EQUIP_ELM = 21370, /// 装备元素
    SUB_G_EQUIP_ELM_FAIL = 21371, /// 装备元素失败
    SUB_G_EQUIP_ELM_SUC = 21372, /// 装备元素成功

    SUB_G_ELM_ATTR = 21380, /// 元素结晶属性，通知格子可用
    SUB_G_INC_ELMSLOT = 21390, /// 扩建元素栏
    SUB_G_INC_ELMSLOT_FAIL = 21391, /// 扩建元素栏失败
    SUB_G_INC_ELMSLOT_SUC = 21392, /// 扩建元素栏成功

    /// Map 史莱姆地图
    SUB_G_FIGHTING_PVE = 31000, ///PVE战斗
    SUB_G_FIGHTING_PVP = 31001, ///PVP战斗
    SUB_G_FIGHTING_INFO_PVE = 31002, ///PVE战斗礼包数据
    SUB_G_MOSTER_INFO = 31003,   ///怪物包数据
    SUB_G_FIGHTING_REWARD = 31004, ///领取战斗奖励
    SUB_G_FIGHTING_MASTER = 31005, ///vgame历史记录
    SUB_G_FIGHTING_INFO_LOOK = 31006, ///查看战斗回合信息
    SUB_G_FIGHTING_INFO_EVENT = 31007,///主公矿点信息包
    SUB_G_FIGHTING_INFO_PVP = 31008,    //PVP点的战斗信息包
    SUB_G_FIGHTING_RIVAL = 31009, ///宿敌战斗
    SUB_G_FIGHTING_INFO_PVPLOOK = 31010,    //证明PVPLOOK战斗
    SUB_G_FIGHTING_ERROR = 31011,   ///战斗错误
    SUB_G_PVP_FIGHTING_REWARD = 31012,/**PVP战斗领取资源*/
    SUB_G_RESROBBERY_TEAMPVP = 31013,///组队PVP
    SUB_G_RESROBBERY_TEAMPVE = 31014, ///组队PVE
    SUB_G_TEAMDUPLICATE_FIGHTING = 31015,/**团队副本战斗*/
    SUB_G_TEAMDUPLICATE_REWARD = 31016,/**团队副本战斗 领取奖励*/
    SUB_G_TOWER_CP_PASS_PVE = 31017,  ///元素神殿PVE战斗
    SUB_G_TOWER_CP_PASS_PVP = 31018,  ///元素神殿PVP战斗
    SUB_G_FT_SUMMON_BOSS = 31019,//战队BOSS副本
    SUB_G_TOWER_CP_PASS_PVP_LOOK = 31020,//元素神殿PVP战斗回播
    SUB_G_FT_TIME_BOSS = 31021, // 战队限时boss副本

    ///事件
    SUB_G_EVENT = 41200, /// 事件
    SUB_G_AWARD_EVENT = 41210, /// 奖励事件
    SUB_G_APPLY_AWARD_EVENT = 41220, /// 请求领取奖励事件
    SUB_G_TIMEOUT_EVENT = 41230, /// 超时事件

    /// 聊天相关
    SUB_G_PRIVATE_CHAT = 51000, /// 私聊广播（接收）
    SUB_G_WORLD_CHAT = 51001, /// 世界聊天广播（接收）
    SUB_G_BROADCAST_CHAT = 51002, /// 滚动广播推送
    SUB_G_GM_MESSAGE = 51003, /// GM消息
    SUB_G_PRIVATE_CHAT_FAIL = 51004, /// 私聊回复（发送）
    SUB_G_SERVER_MESSAGE   = 51005, /// 服务器消息
    SUB_G_FIGHTTEAM_CHAT     = 51006,    /// 帮会聊天 
    SUB_G_GMPRIVATE_CHAT   = 51007, /// 带gm的私聊
    SUB_G_GMWORLD_CHAT   = 51008, ///带gm的世界聊天

    /// 系统公告更新
    SUB_G_ANNOUNCEMENT_UPDATA = 52000,/// 系统公告更新
    SUB_G_ACTIVENOTICE_UPDATA = 52001,/// 活动公告更新

    /// 副本模块
    SUB_G_ENTER_WORLD_SCENE = 61000, ///进入世界副本（副本区域请求）
    SUB_G_WORLD_SCENE_INFO = 61001, ///进入世界副本情况
    SUB_G_ENTER_SCENE = 61002, ///进入副本（关卡请求）
    SUB_G_SCENE_INFO = 61003, ///进入副本情况
    SUB_G_GET_REWARD = 61004, ///领取副本奖励
    SUB_G_REWARD_INFO = 61005, ///副本奖励情况
    SUB_G_OPEN_DUPLICATE = 61006,/// 打开副本请求
    SUB_G_OPEN_MARK = 61007, ///挂机
    SUB_G_FIGHTING_MARK = 61008, ///战斗挂机奖励
    SUB_G_LOOK_FIGHTING = 61009, ///查看战斗
    SUB_G_SCENE_ERROR = 61010,/// 错误包
	SUB_G_GET_REWARD_FINISH=61011,//奖励领取完成
	SUB_G_DUPLICATE_MASTER_DATA=61012,//副本数据
	SUB_G_NO_FIGHTING_RECORD = 61013, ///没有战斗记录

    /// 副本区域模块
    SUB_G_REGION_UNLOCK = 71001, /// 解锁副本区域
    SUB_G_REGION_UNLOCK_FAIL = 71002, /// 解锁副本区域失败
    SUB_G_REGION_UNLOCK_SUC = 71003, /// 解锁副本区域成功

    /// 任务模块
    SUB_G_TASK_RECEIVE = 81000, /// 新任务
    SUB_G_TASK_UPDATE = 81001, /// 更新任务
    SUB_G_TASK_REWARD = 81002, /// 领取任务奖励
    SUB_G_TASK_REQUEST_FAIL = 81003, // 一键完成请求错误
    SUB_G_TASK_FAST_SUC = 81004, // 一键完成成功
    SUB_G_TASK_REWARD_REQUEST = 81005, // 领取奖励请求
    SUB_G_TASK_COMPLETE_FAST = 81006, /**立刻完成任务*/
    SUB_G_TASK_DATA_ERROR = 81007, /**数据错误*/
    SUB_G_TASK_COMPLETE_INQUIRY = 81008, /**立刻完成任务需要的货币*/
    SUB_G_TASK_ROLE = 81009,

    ///邮件系统
    SUB_G_USER_EMAIL = 82001,///客户端发送的邮件
    SUB_G_USER_EMAIL_FAIL = 82002,///邮件发送失败
    SUB_G_GM_EMAIL = 82003,///GM发给用户的邮件
    SUB_G_USER_EMAIL_SUC = 82004,///用户邮件发送成功
    SUB_G_DB_USER_EMAIL  = 82005,///内部用的数据库用户邮件存储

    ///排兵系统
    SUB_G_OPEN_BATTLE_ARRAY = 91001, ///开启排兵
    SUB_G_BATTLE_ARRAY_INFO = 91002, ///排兵信息
    SUB_G_ERROE_BATTLE_ARRAY = 91003,///排兵错误
    /// Daily 日常
    SUB_G_DAILY_QUEST_INFO = 100000, /// 日常任务信息
    SUB_G_DAILY_QUEST_FINISH = 100001, /// 日常任务完成
    SUB_G_ACTIVE_UPGRADE_SUC = 100002, ///活跃度升级成功

    /// PVP 竞技场
    SUB_G_OPEN_PVP = 101001,/// 打开PVP界面
    SUB_G_REFRESH = 101002,/// 刷新
    SUB_G_CHEST = 101003,/// 宝箱
    SUB_G_PVP_FIGHTING = 101004,///pvp战斗
    SUB_G_OPEN_PVP_FIGHTING_RECORD = 101005,/// 打开战斗记录
    SUB_G_PVP_FIGHTING_RECORD = 101006,/// 拉取战斗记录
    SUB_G_VIEW_USER = 101007,///查看玩家信息
    SUB_G_PVP_LOOK_FIGHITNG = 101008,/// 查看战斗
    SUB_PVP_RANKING = 101009,/**请求排行榜*/
    SUB_G_PVP_RANKING_INFO = 101010,/**排行榜信息*/
    SUB_G_PVP_INFO = 101011,/**竞技场信息*/
    SUB_G_CHEST_INFO = 101012,/**宝箱信息*/
    SUB_G_PVP_ERROR_INFO = 101013,///错误信息包
    SUB_G_PVP_FIGHTING_INFO = 101014,/// 战斗信息
    SUB_G_USER_INFO = 101015,/// 玩家信息
    SUB_G_VIEW_REFRESH = 101016,/// 刷新排行榜玩家信息
    SUB_G_PVP_DEGREE = 101017,/// 通知挑战进度条

    /// 市场 Shopping
    SUB_G_MARKET_SHOPPING = 102001, ///商品购买
    SUB_G_MARKET_REFRESH_REQUEST = 102002, ///刷新
    SUB_G_MARKET_PUSH_MALL = 102003, ///刷新商城PUSH
    SUB_G_MARKET_PUSH_BLACK = 102004, ///刷新黑市PUSH
    SUB_G_MARKET_RESERVE_UPDATE = 102005, ///上下线振袖公共支付PUSH
    SUB_G_MARKET_REFRESH = 102006, ///刷新商人
    SUB_G_MARKET_REFRESH_BLACK = 102007, ///刷新黑市商人
    SUB_G_MARKET_REQUEST_FAIL = 102008, ///提供的商品超过商品总数
    SUB_G_MARKET_UPDATE_MASTER = 102009, ///刷新个人数据包
    SUB_G_MARKET_BUY_STATMINA = 102010, ///购买体力
    SUB_G_MARKET_BUY_STATMINA_SUC = 102011, ///购买体力成功
    SUB_G_MARKET_DATA_ERROR = 102012, ///数据错误


    ///伙伴
    SUB_G_PET_BORN_REQUEST = 103001, ///请求培养
    SUB_G_PET_UP_GRADE = 103002, ///升级
    SUB_G_PET_SKILL_EQUIP = 103003, ///技能装备
    SUB_G_PET_CHANGE = 103004, ///置换信息  添加；本模块默认第一次打开时弹出请求
    SUB_G_PET_INFO = 103005, ///伙伴信息
    SUB_G_PET_FIGHT_FAIL = 103006, ///战斗失败；继续本word流程
    SUB_G_PET_FIGHT_SUC = 103007 , ///战斗胜利；开启本word流程
    SUB_G_PET_UP_GRADE_FAIL = 103008 , ///升阶失败
    SUB_G_PET_UP_GRADE_RETURN = 103009 , ///升阶返回
    SUB_G_PET_SKILL_EQUIP_FAIL = 103010 , ///技能装备失败
    SUB_G_PET_SKILL_EQUIP_RETURN = 103011 , ///技能装备返回
    SUB_G_PET_CHANGE_FAIL = 103012 , ///置换失败
    SUB_G_PET_CHANGE_RETURN = 103013 , ///置换返回
    SUB_G_PET_CHANGE_INFO = 103014 , ///置换好的数据
    SUB_G_PET_SKILL_UPGRADE = 103015 , ///技能升级
    SUB_G_PET_SKILL_UPGRADE_FAIL = 103016 , ///技能升级失败
    SUB_G_PET_SKILL_UPGRADE_RETURN = 103017 , ///技能升级返回
    /// VIP
    SUB_G_VIP_DATA_ERROR = 104001, ///VIP数据错误；弹出提示；管理员自检；供应商自检    	
    SUB_G_VIP_RENEWALS_SUC = 104002, ///充值成功；弹出提示 
    SUB_G_VIP_TIME_EXPIRE = 104003, ///激活的时候，时间已过期可以再次续期 
    SUB_G_VIP_RENEWALS_REQUEST = 104004, ///vip请求更新 
    SUB_G_VIP_GIFT_RECEIVE_REQUEST = 104005, ///vip奖励请求 
    SUB_G_VIP_HARVEST_ONCE_REQUEST = 104006, ///收获请求
    SUB_G_VIP_GIFT_PUSH = 104007, ///推送VIP奖励信息、到时间之后会推送过来
    SUB_G_VIP_GIFT_SEND_SUC = 104008, ///领取VIP成功
    SUB_G_VIP_HARVEST_ONCE = 104009, ///一键收获
    SUB_G_VIP_BAG_FULL = 104010, ///VIP领取奖励背包空间不足
    SUB_G_VIP_INFO = 104011, ///Vip信息
    SUB_G_VIP_ACTIVE = 104012, ///激活Vip系统

    /// 活动
    SUB_G_ACTIVE_REWARD = 105001, ///领取奖励
    SUB_G_ACTIVE_UPDATE = 105002,///活动更新信息	
    SUB_G_ACTIVE_REWARD_REQUEST = 105003,///请求领取某个活动奖励
    SUB_G_ACTIVE_DATA_ERROR = 105004,///活动数据错误
    SUB_G_ACTIVE_DEL = 105005,///删除该活动数据
    SUB_G_ACTIVE_BAG_FULL = 105006,///活动领取奖品背包空间不足
    SUB_G_ACTIVE_NO_DIAMOND = 105007,///转盘抽奖钻石不足
    
	SUB_G_TURNTABLE_UPDATE = 105008,///天降横财界面
    SUB_G_TURNTABLE_DRAW = 105009,///天降横财抽奖
    SUB_G_TURNTABLE_NO_DIAMOND = 105010,///积分兑换请求（钻石不足）
    SUB_G_TURNTABLE_NO_GOLD=105011,///金币时钟使用（金币不足）
    SUB_G_TURNTABLE_NO_TIMES=105012,///请求抽奖（抽奖次数不够）
    SUB_G_TURNTABLE_REWARD=105013,///指定报名的奖励
    /// <summary>
    /// This member has no explicit value, so it takes the previous value plus one: 105013 + 1 =
    /// 105014. Inserting or reordering members between SUB_G_TURNTABLE_REWARD and here changes this
    /// wire code.
    /// </summary>
    SUB_G_CDKEY_REWARD,///使用CDKEY成功
    /// <summary>
    /// This is implicitly 105015, one more than SUB_G_CDKEY_REWARD. It depends on both the position
    /// and the value of the line above.
    /// </summary>
    SUB_G_CDKEY_INVALID,///使用CDKEY失败
    /// <summary>
    /// The explicit 105017 puts numbering back on explicit values. Nothing shown here takes 105016.
    /// </summary>
    SUB_G_TURNTABLE_BROADCAST=105017,///天降横财广播
	SUB_G_ACTIVE_PRESENT=105018, //好友赠送活动服务
	SUB_G_ACTIVE_PRESENT_SUC=105019, //赠送成功
	SUB_G_ACTIVE_PRESENT_ERROR=105020, //赠送失败
	SUB_G_ACTIVE_DEC=105021, //扣除道具	
	SUB_G_ACTIVE_PRESENT_DESC=105022, //赠送成功我们扣除道具
	SUB_G_ACTIVE_PRESENT_ADD=105023, //接受方收到赠送的礼物
	SUB_G_ACTIVE_INFO_UPDATE=105024, //活动信息更新
	SUB_G_DRAGONBALL=105025, //龙珠接口
	SUB_G_DRAGONBALL_SUC = 105026, //龙珠领取接口
	SUB_G_DRAGONBALL_FAIL =105027, //龙珠领取失败
	SUB_G_DRAGONBALL_WISHING = 105028, // 龙珠许愿
	SUB_G_DRAGONBALL_WISHING_SUC = 105029, //许愿成功
	SUB_G_DRAGONBALL_WISHING_FAIL =105030, //许愿失败
    SUB_G_MONTH_CARD_RENEW = 105031, ///月卡续期
    SUB_G_MONTH_CARD_REWARD = 105032, ///领取月卡奖励
    SUB_G_MONTH_CARD_RENEW_FAIL = 105033,///月卡续期失败
    SUB_G_MONTH_CARD_RENEW_INFO = 105034,///月卡续期失败
    SUB_G_MONTH_CARD_REWARD_FAIL = 105035,///领取月卡失败
    SUB_G_MONTH_CARD_REWARD_INFO = 105036,///领取月卡成功
    SUB_G_ACTIVE_REWARD_UPDATE = 105037,///请求课领取奖励的信息列表
    SUB_G_ACTIVE_LOGINGIFTPACKAGE_GET = 105038,///玩家请求领取登录礼包
    /// 膜拜
    SUB_G_WORSHIP_STATUS_UPDATE = 106001, ///膜拜可领取状态更新
    SUB_G_WORSHIP_REWARD = 106002, ///领取膜拜奖励
    SUB_G_WORSHIP_COST = 106003, ///清除冷却时间
    SUB_G_WORSHIP_DATA_ERROR = 106004, ///数据错误
    SUB_G_WORSHIP_BAG_FULL = 106005, ///背包空间不足
    SUB_G_WORSHIP_NO_DIAMOND = 106006, ///钻石不足
    SUB_G_WORSHIP_NO_VIPTIME = 106007, /// 不是VIP状态
    SUB_G_WORSHIP_COUNT_UPDATE = 106008, /// 清除cd次数更新

    /// 客服反馈
    SUB_G_CUSTOMER_FEEDBACK = 107001, /// 客服反馈站内信件
    SUB_G_CUSTOMER_FEEDBACK_SUC = 107002, /// 客服反馈回调

    /// 扫荡模块
    SUB_G_RAIDS_RECORD     = 108001,     ///拉取双击记录
    SUB_G_DUPLICATE_RAIDS  = 108002,     ///副本扫荡
    SUB_G_RAIDS_SPEED      = 108003,    ///扫荡加速
    SUB_G_REQUEST_REWARD   = 108004,     ///请求领取
    /// <summary>
    /// This member's prefix is SUG_G, not SUB_G; lookups by name must match that spelling.
    /// </summary>
    SUG_G_RAIDS_FAIL       =108005,      ///扫荡失败
    SUB_G_RAIDS_SUC        = 108006,     ///扫荡成功
    SUB_G_RAIDS_REWARD     =108007,     ///扫荡领取成功
    SUB_G_RAIDS_SPEED_INFO =108008,     ///扫荡加速信息
    SUB_G_RAIDS_SPEED_DIAMOD =108009,   ///扫荡加速钻石数量

    /// 好友模块
    SUB_G_FRIEND_REQUEST = 109001, /// 申请添加好友
    SUB_G_FRIEND_NO_FOUND = 109002, /// 没有该好友
    SUB_G_FRIEND_ACCEPT = 109003, ///接受好友
    SUB_G_FRIEND_ACCEPT_EX = 109004, /// 接受好友返回
    SUB_G_FRIEND_REJECT = 109005, /// 拒绝好友
    SUB_G_FRIEND_DELETE = 109006, /// 删除好友
    SUB_G_FRIEND_BLACK = 109007, /// 拉黑好友
    SUB_G_FRIEND_BLACK_DELETE = 109008, /// 移出黑名单
    SUB_G_FRIEND_PUSH = 109009, /// 推送好友信息
    SUB_G_FRIEND_LINE = 109010, /// 上线推送
    SUB_G_FRIEND_LIMIT = 109011, /// 好友达到上限
    SUB_G_FRIEND_BLACK_LIMIT = 109012, /// 黑名单达到上限
    SUB_G_FRIEND_REQUEST_S = 109013, /// 申请好友成功
    SUB_G_FRIEND_ACCEPT_S = 109014, /// 接受好友通知
    SUB_G_FRIEND_REJECT_S = 109015, /// 拒绝好友通知
    SUB_G_FRIEND_DELETE_S = 109016, /// 删除好友通知

    /// 资源点模块 副本
    SUB_G_RESSPOT_SCENCE_INFO = 110000, ///请求资源点副本信息
    SUB_G_RESSPOT_SCENCE_APPLE = 110001, ///请求资源点信息回调
    SUB_G_RESSPOT_OCCUPY_APPLY = 110002, ///请求抢占据点
	SUB_G_RESSPOT_OCCUPY_APPLY_SUC = 110003, ///抢占据点回调成功	
	SUB_G_RESSPOT_OCCUPY_APPLY_FALSE = 110004,///抢占据点回调失败
	SUB_G_RESSPOT_OCCUPY_CHANGE = 110005,
	SUB_G_RESSPOT_OCCUPY_APPLY_SUC_POST = 110006,///抢占据点PUSH
	SUB_G_RESSPOT_PRODUCT_APPLY = 110015,///资源产出,领取资源,虚拟一个资源点
	SUB_G_RESSPOT_PRODUCT_INFO = 110017, /// 请求资源点信息包
	SUB_G_RESSPOT_PROTECT_TIMEOUT =110018,///保护时间过
	SUB_G_RESSPOT_DEPEND_APPLY = 110019,///请求据点产出
	SUB_G_RESSPOT_DEPEND_APPLY_SUC = 110030,///请求据点产出回调
	SUB_G_RESSPOT_HARVEST_APPLY = 110031,///请求收获据点
	SUB_G_RESSPOT_HARVEST_APPLY_SUC = 110032,///请求收获回调
	SUB_G_RESSPOT_HARVEST_APPLY_LOST = 110033,///请求收获回调据点产出停止
	SUB_G_RESSPOT_SCENE_OPEN = 110034,///副本开启
	SUB_G_RESSPOT_OCCUPY_LOST  = 110044,///被抢占失去据点
	SUB_G_RESSPOT_PROTECT_TIMEOUT_POST = 110045,///保护时间过PUSH
	SUB_G_RESSPOT_DEPEND_APPLY_SUC_POST = 110116,//消费产出回调PUSH
	SUB_G_RESSPOT_PRODUCT_APPLY_SUC = 110117,///资源产出,领取资源回调
	SUB_G_RESSPOT_GIVEUP_APPLY = 110119,///请求放弃据点
	SUB_G_RESSPOT_GIVEUP_APPLY_SUC = 110120, ///请求放弃据点回调
	SUB_G_RESSPOT_GIVEUP_APPLY_FAIL= 110121, ///请求放弃据点失败回调
	SUB_G_RESSPOT_GIVEUP_APPLY_SUC_POST = 110122, ///据点放弃回调PUSH
	SUB_G_RESSPOT_PRODUCT_APPLY_LOST = 110123, ///资源产出,领取资源,虚拟一个资源点失去据点
	SUB_G_RESSPOT_DEPEND_APPLY_FAIL = 110124, ///请求据点产出回调失败
	SUB_G_RESSPOT_SCENCE_EXIT = 110130,///退出副本
	SUB_G_RESSPOT_SCENCE_EXIT_SUC= 110131,///退出副本回调成功
	SUB_G_RESSPOT_ACTIVE_OPEN = 110140,///矿点活动开启推送
	SUB_G_RESSPOT_ACTIVE_CLOSE= 110141, ///矿点活动关闭推送

    /// 组队副本
    SUB_G_TEAMDUPLICATE_CREATEROOM =111001,///创建房间
    SUB_G_TEAMDUPLICATE_ADDROOM    =111002,///加入指定的房间
    SUB_G_TEAMDUPLICATE_FASTADDROOM =111003,///快速加入
    SUB_G_TEAMDUPLICATE_POS        =111004,///选择队伍位置
    SUB_G_TEAMDUPLICATE_READY      =111005,///准备
    SUB_G_TEAMDUPLICATE_BEGIN      =111006,///统统准备，开始战斗

    SUB_G_TEAMDUPLICATE_CHANGEROOMINFO=111007,///修改房间的信息,必须是队长才能修改
    SUB_G_TEAMDUPLICATE_INVITEPLAYER  =111008,///邀请玩家

    SUB_G_TEAMDUPLICATE_AUTOMATCH  =111010,///一键组队

    SUB_G_TEAMDUPLICATE_LEAVE  =111011,///离开队伍

    SUB_G_TEAMDUPLICATE_ENTER  =111012,///进入指定的副本

    SUB_G_TEAMDUPLICATE_CREATEINFO =111013,/**创建房间信息*/
    SUB_G_TEAMDUPLICATE_ADDINFO    =111014,/**加入房间信息*/
    SUB_G_TEAMDUPLICATE_ROOMINFO   =111015,/**通知房间信息*/

    SUB_G_TEAMDUPLICATE_BEGININFO  =111018,/**开始战斗*/

    SUB_G_TEAMDUPLICATE_CHANGEINFO    =111019,/**通知修改了房间信息*/

    SUB_G_TEAMDUPLICATE_INVITEINFO    =111020,/**邀请回调*/

    SUB_G_TEAMDUPLICATE_REFUSE        =111021,/**拒绝邀请*/

    SUB_G_TEAMDUPLICATE_LEAVEINFO     =111022,/**通知离开队伍*/

    SUB_G_TEAMDUPLICATE_ROOMLIST      =111023,/**通知刷新房间列表*/

    SUB_G_TEAMDUPLICATE_UPDATROOMINFO =111024,/**通知搞定房间列表某个房间得信息*/

    SUB_G_TEAMDUPLICATE_POSINFO       =111025,/**角色位置信息*/

    SUB_G_TEAMDUPLICATE_DATAERROR     =111026,/**数据错误*/

    SUB_G_TEAMDUPLICATE_UPDATROOM     =111027,/**更改房间信息*/

    SUB_G_TEAMDUPLICATE_CLEAR         =111028,/**清除房间数据*/

    SUB_G_TEAMDUPLICATE_AUTOMATCHFAIL      =111029,/**一键组队失败*/

    SUB_G_TEAMDUPLICATE_FIGHTINGTIMES      =111030,/**战斗次数 */
	
	

    /// 战队
    SUB_G_FIGHTTEAM_CREATE = 120001, ///创建战队
    SUB_G_FIGHTTEAM_CREATE_SUC = 120002, ///创建战队成功
    SUB_G_FIGHTTEAM_CREATE_FAIL = 120003, ///创建战队失败
    SUB_G_FIGHTTEAM_REQUEST = 120004 , ///申请加入战队请求
    SUB_G_FIGHTTEAM_REQUEST_S = 120005 , ///申请加入战队成功
    SUB_G_FIGHTTEAM_REQUEST_FAIL = 120006 , ///申请加入战队失败
    SUB_G_FIGHTTEAM_AGREE = 120007 , ///同意加入战队请求
    SUB_G_FIGHTTEAM_AGREE_S = 120008 , ///同意加入战队返回
    SUB_G_FIGHTTEAM_AGREE_FAIL = 120009 , ///同意加入战队失败
    SUB_G_FIGHTTEAM_DISAGREE = 120010 , ///拒绝加入战队请求
    SUB_G_FIGHTTEAM_DISAGREE_S = 120011 , ///拒绝加入战队返回
    SUB_G_FIGHTTEAM_INVITE = 120012 , ///发起邀请加入战队请求
    SUB_G_FIGHTTEAM_INVITE_S = 120013 , ///发起邀请加入战队返回
    SUB_G_FIGHTTEAM_INVITE_FAIL = 120014 , ///发起邀请加入战队失败
    SUB_G_FIGHTTEAM_ACCEPT = 120015 , ///接受邀请加入战队请求
    SUB_G_FIGHTTEAM_ACCEPT_S = 120016 , ///接受邀请加入战队返回
    SUB_G_FIGHTTEAM_ACCEPT_FAIL = 120017 , ///接受邀请加入战队失败
    SUB_G_FIGHTTEAM_REJECT = 120018 , ///拒绝邀请加入战队请求
    SUB_G_FIGHTTEAM_REJECT_S = 120019 , ///拒绝邀请加入战队返回
    SUB_G_FIGHTTEAM_CONTRIBUTE = 120020 , ///捐献请求
    SUB_G_FIGHTTEAM_CONTRIBUTE_S = 120021 , ///捐献返回
    SUB_G_FIGHTTEAM_TRANSFER = 120022 , ///退位让贤请求
    SUB_G_FIGHTTEAM_TRANSFER_S = 120023 , ///退位让贤返回
    SUB_G_FIGHTTEAM_QUIT = 120024 , ///退出战队请求
    SUB_G_FIGHTTEAM_QUIT_S = 120025 , ///退出战队返回
    SUB_G_FIGHTTEAM_ELITE = 120026 , ///精英管理请求
    SUB_G_FIGHTTEAM_ELITE_S = 120027 , ///精英管理返回
    SUB_G_FIGHTTEAM_SET_DESC = 120028 , ///请求设置战队宣言
    SUB_G_FIGHTTEAM_SET_DESC_S = 120029 , ///请求设置战队宣言返回
    SUB_G_FIGHTTEAM_BASE = 120030 , ///获取战队基本信息
    SUB_G_FIGHTTEAM_MEMBER = 120031 , ///获取战队成员基本信息
    SUB_G_FIGHTTEAM_SEARCH = 120032 , ///搜索战队
    SUB_G_FIGHTTEAM_RECRUIT = 120033 , ///战队招募请求
    SUB_G_FIGHTTEAM_LOOKRECRUIT = 120034 , ///战队招募查看
    SUB_G_FIGHTTEAM_DISBAND = 120035 , ///解散战队
    SUB_G_FIGHTTEAM_LOOKEVENT = 120036 , ///查看战队大事件
    SUB_G_FIGHTTEAM_MEMBER_ADD = 120037 , ///战队成员增加
    SUB_G_FIGHTTEAM_MEMBER_DEL = 120038 , ///战队成员减少
    SUB_G_FIGHTTEAM_MEMBER_FIRE = 120039 , ///从战队中开除成员
    SUB_G_FIGHTTEAM_ELITE_FAIL = 120040 , ///精英管理失败
    SUB_G_FIGHTTEAM_CONTRIBUTE_FAIL = 120041 , ///捐献失败
    SUB_G_FIGHTTEAM_LIST = 120042 , ///战队列表
    SUB_G_FIGHTTEAM_REQ_LIST = 120043 , ///战队申请列表
    SUB_G_FIGHTTEAM_INVITE_LIST = 120044 , ///战队邀请列表
    SUB_G_FIGHTTEAM_PLAY_LIST = 120045 , ///成员列表
    SUB_G_FIGHTTEAM_RECRUIT_FAIL = 120046 , ///查看招募消息失败
    SUB_G_FIGHTTEAM_DISBAND_S = 120047 , ///解散战队成功
    SUB_G_FIGHTTEAM_LOOKFIGHT = 120048 , ///成员查看战斗
    SUB_G_FIGHTTEAM_RESREWARD = 120049 , ///成员铁矿领取
    SUB_G_FIGHTTEAM_LOOKEVENT_S = 120050 , ///事件查看成功
    SUB_G_FIGHTTEAM_LOOKFIGHT_FAIL = 120051 , ///战队查看战报录像失败
    SUB_G_FIGHTTEAM_MEMBER_FIRE_FAIL = 120052 , ///从战队中开除成员失败
    SUB_G_FIGHTTEAM_GUARD = 120053 , ///守护队伍设置
    SUB_G_FIGHTTEAM_MEMBER_REF = 120054 , ///刷新战队成员
    SUB_G_FIGHTTEAM_MEMBER_LINE = 120055 , ///战队成员上下线
    SUB_G_FIGHTTEAM_RECRUIT_SURE = 120056 , ///战队招募消息成功
    SUB_G_FIGHTTEAM_UP_GRADE = 120057 , ///战队升级
    SUB_G_FIGHTTEAM_UP_GRADE_RETURN = 120058 , ///战队升级请求
    SUB_G_FIGHTTEAM_SCIENCE_UP_GRADE = 120059 , ///战队科研升级
    SUB_G_FIGHTTEAM_SCIENCE_UP_GRADE_RETURN = 120060 , ///战队科研升级返回
    SUB_G_FIGHTTEAM_SUMMON_BOSS = 120061 , ///请求召唤BOSS
    SUB_G_FIGHTTEAM_SUMMON_BOSS_INFO = 120062 , ///召唤BOSS返回
    SUB_G_FIGHTTEAM_HELP_SUMMON = 120063 , ///请求协助召唤
    SUB_G_FIGHTTEAM_HELP_SUMMON_INFO = 120064 , ///协助召唤返回
    SUB_G_FIGHTTEAM_SUMMON_REWARD = 120065 , ///请求BOSS副本奖励
    SUB_G_FIGHTTEAM_SUMMON_REWARD_INFO = 120066 , ///BOSS副本奖励返回
    SUB_G_FIGHTTEAM_UPDATA_SUMMON = 120067 , ///刷新战队召唤副本数据
    SUB_G_FIGHTTEAM_HELP_SUMMON_LEAVE = 120068 , ///离开召唤副本
    SUB_G_FIGHTTEAM_SUMMON_FIGHTING = 120069 , ///战队召唤BOSS战
    SUB_G_FIGHTTEAM_SUMMON_FIGHTING_INFO = 120070 , ///战队召唤BOSS战返回
    SUB_G_FIGHTTEAM_UP_GRADE_SUC = 120071 , ///战队升级成功
    SUB_G_FIGHTTEAM_SCIENCE_UP_GRADE_SUC = 120072 , ///科研升级成功
    SUB_G_FIGHTTEAM_SUMMON_REWARD_FAIL = 120073 , ///BOSS副本奖励返回
    SUB_G_FIGHTTEAM_SCIENCE_INFO = 120074 , ///请求科研返回
    SUB_G_FIGHTTEAM_TOWER_MAXCPID = 120075 , ///请求神殿最大关卡返回
    SUB_G_FIGHTTEAM_SUMMON_REWARD_ITEM = 120076 , ///BOSS副本奖励（未结算物品数据包）
    SUB_G_FIGHTTEAM_CLEAR = 120077 , ///清除战队数据
    SUB_G_FIGHTTEAM_SUMMON_INVIT = 120078,///通知BOSS副本玩家邀请战队成员
	/// <summary>
	/// The identifier spells FIGHTTRAM, not FIGHTTEAM; references must use it exactly as written.
	/// </summary>
	SUB_G_FIGHTTRAM_CS_FAIL =120079, //跨服战进攻资源点错误
	SUB_G_FIGHTTEAM_TIMEBOSS_INFO = 120080, //战队BOSS信息
	SUB_G_FIGHTTEAM_TIMEBOSS_FIGHT_INFO = 120081, //切磋提示信息
	SUB_G_FIGHTTEAM_TIMEBOSS_FIGHT_RETURN = 120082, //切磋提示信息
	SUB_G_FIGHTTEAM_TIMEBOSS_SUMMON =120083, //召唤Boss
	SUB_G_FIGHTTEAM_TIMEBOSS_ADD = 120084, //加入切磋
	SUB_G_FIGHTTEAM_TIMEBOSS_INVITE = 120085, //战队邀请切磋
	SUB_G_FIGHTTEAM_TIMEBOSS_BEGIN = 120086, //切磋开始
	SUB_G_FIGHTTEAM_TIMEBOSS_FIGHT = 120087, //boss战斗
    SUB_G_FIGHTTEAM_TIMEBOSS_LEAVE = 120088, // BOSS离开
    SUB_G_FIGHTTEAM_TIMEBOSS_REWARD = 120089, //切磋领取奖励
    SUB_G_FIGHTTEAM_TIMEBOSS_REWARD_INFO = 120090,//奖励信息
    SUB_G_FIGHTTEAM_TIMEBOSS_INDEX = 120091,//切磋个数返回
    SUB_G_FIGHTTEAM_FTSCIENCE_UPGRADE = 120092,//战队限时BOSS科研升级
    SUB_G_FIGHTTEAM_FTSCIENCE_UPGRADE_SUC = 120093,//战队限时BOSS科研升级成功
    SUB_G_FIGHTTEAM_FTSCIENCE_INFO = 120094,//战队限时BOSS科研数据	

    /// 排行榜
    SUB_G_TOP_RANKING = 130001, ///打开排行榜
    SUB_G_TOP_GRADE = 130002, ///等级
    SUB_G_TOP_FIGHTINGPOWER = 130003, ///战力
    SUB_G_TOP_FIGHTINGTEAM = 130004, ///战队
    SUB_G_TOP_CONTINUOUS_WIN = 130005, ///乱入者
    SUB_G_TOP_RANKING_INFO = 130006, ///打开排行榜
    SUB_G_TOP_GRADE_INFO = 130007, ///等级
    SUB_G_TOP_FIGHTINGPOWER_INFO = 130008, ///战力
    SUB_G_TOP_FIGHTINGTEAM_INFO = 130009, ///战队
    SUB_G_TOP_CONTINUOUS_WIN_INFO = 130010, ///乱入者
    SUB_G_TOP_VIEW_USER = 130011, ///查看玩家阵容
    SUB_G_TOP_VIEW_USER_INFO = 130012, ///查看玩家阵容数据包
    SUB_G_TOP_FIGHTINGFLAG = 130013, ///战旗排行榜
    SUB_G_TOP_FIGHTINGFLAG_INFO = 130014, ///战旗排行榜
    SUB_G_RANKINGLIST_INFO = 130015, ///排行榜基本信息
    SUB_G_TOP_CHALLENGE = 130016, ///挑战排行榜玩家
    SUB_G_TOP_FIGHTING = 130017, ///战斗回放
    SUB_G_TOP_RETURN_FAIL = 130018, ///代替登录请求失败
    SUB_G_TOP_PLUNDER = 130019, ///掠夺资源
    SUB_G_TOP_PLUNDER_INFO = 130020, ///掠夺资源信息
    SUB_G_TOP_REWARD_INFO = 130021, ///奖励信息
    SUB_G_TOP_REWARD = 130022, ///奖励领取
    SUB_G_TOP_REWARD_FAIL = 130023, ///奖励领取失败
    SUB_G_TOP_REWARD_SUC = 130024, ///奖励领取成功
    SUB_G_TOP_ARENA = 130025, ///竞技场
    SUB_G_TOP_ARENA_INFO = 130026, ///竞技场
    SUB_G_TOP_ARENA_CHALLENGE = 130027, ///单挑排行获赠数


        /// ElementTower 元素神殿
        SUB_G_ELEMENT_TOWER_SCENCE_INFO= 140001, ///申请神殿副本信息
        SUB_G_ELEMENT_TOWER_SCENCE_APPLY= 140002, ///申请神殿副本（进入副本）
        SUB_G_ELEMENT_TOWER_FLOOR_CHANGE= 140003, ///绑定玩家层级
        SUB_G_ELEMENT_TOWER_OCCUPY_APPLY= 140004, ///抢占层级
        SUB_G_ELEMENT_TOWER_OCCUPY_LOSE= 140005, ///失去据点推送
        SUB_G_ELEMENT_TOWER_OCCUPY_SUC= 140006, ///抢占层级成功
        SUB_G_ELEMENT_TOWER_FOCUSOCCUPY_COST = 140007, ///元素神殿立刻培育
        SUB_G_ELEMENT_TOWER_FLOOR_GIVEUP_APPLY = 140008, ///元素神殿 层级 请求放弃据点
        SUB_G_ELEMENT_TOWER_EXIT_APPLY = 140009, ///元素神殿 退出请求
        SUB_G_ELEMENT_TOWER_HELP_APPLY = 140010, ///元素神殿使用帮助请求
        SUB_G_ELEMENT_TOWER_HELP_FAIL = 140011, ///元素神殿帮助失败
        SUB_G_ELEMENT_TOWER_HELP_SUC = 140012, ///元素神殿帮助回调成功推送
        SUB_G_ELEMENT_TOWER_FRIEND_HELP = 140013,///元素神殿好友帮助请求
        SUB_G_ELEMENT_TOWER_EXIT_SUC = 140014, ///元素神殿退出成功
        SUB_G_ELEMENT_TOWER_EVENT_ADD = 140015, ///元素神殿增加
        SUB_G_ELEMENT_TOWER_LOOK_FIGHTING = 140016, ///查看战斗
        SUB_G_ELEMENT_TOWER_LOOK_FAIL = 140017, ///查看战斗错误包
        SUB_G_ELEMENT_TOWER_EVENT_INFO = 140018,///主界面信息包（层级信息）
        SUB_G_ELEMENT_TOWER_HELP_INFO = 140019,///神殿副本中玩家数据

    /// Tower 系统
    SUB_G_TOWER_DATA_INFO = 140101, ///请求神殿爬塔数据
    SUB_G_TOWER_DATA_UPDATE = 140102, ///刷新神殿爬塔数据
    SUB_G_TOWER_PASS_APPLY = 140103, ///请求爬梯子
    SUB_G_TOWER_PASS_APPLY_SUC = 140104, ///请求爬梯子成功
    SUB_G_TOWER_PASS_APPLY_FAIL = 140105, ///请求爬梯子失败
    SUB_G_TOWER_PASS_SUC = 140106, ///爬梯子成功（关卡）
    SUB_G_TOWER_RAIDS = 140107, ///扫荡关卡
    SUB_G_TOWER_RAIDS_SUC = 140108, ///扫荡关卡成功
    SUB_G_TOWER_RAIDS_FAIL = 140109, ///扫荡关卡失败
    SUB_G_TOWER_GET_TREASURE = 140110, ///获取宝藏
    SUB_G_TOWER_USE_TREASURE = 140111, ///使用宝藏
    SUB_G_TOWER_USE_TREASURE_SUC = 140112, ///使用宝藏成功
    SUB_G_TOWER_USE_TREASURE_FAIL = 140113, ///使用宝藏失败
    SUB_G_TOWER_TREASURE_ABANDON = 140114, ///请求放弃宝藏
    SUB_G_TOWER_SLOTAWARD_INFO = 140115, ///层级奖励信息
    SUB_G_TOWER_SLOTAWARD_UPDATE = 140116, ///层级奖励更新
    SUB_G_TOWER_SLOTAWARD_GET = 140117,//领取层级奖励
    SUB_G_TOWER_SLOTAWARD_SUC = 140118, ///领取层级奖励成功
    SUB_G_TOWER_SLOTAWARD_FAIL = 140119, ///领取层级奖励失败
    SUB_G_TOWER_MSG_INFO = 140120, ///神殿 消息包（刷新）
    SUB_G_TOWER_MSG_READ = 140121, ///神殿 消息已读
    SUB_G_TOWER_LOOK_FIGHT = 140122, ///神殿 查看战斗
    SUB_G_TOWER_LOOK_FIGHT_NO = 140123, ///神殿 查看战斗无录像
    SUB_G_TOWER_FIGHT_INFO = 140124, ///神殿 战斗信息
    SUB_G_TOWER_FIGHT_ADD = 140125, ///神殿 战斗新增
    SUB_G_TOWER_TREASURE_ABANDON_FAIL = 140126, ///神殿宝藏放弃失败
    SUB_G_TOWER_TREASURE_ABANDON_SUC = 140127, ///神殿宝藏放弃成功
    SUB_G_TOWER_DATA_REFRESH = 140128, ///神殿数据信息刷新
    SUB_G_TOWER_FRIEND_OCCUPY_SLOT = 140129, ///神殿层数有朋友提升

    /// 国王战system
    SUB_G_WORLD_BOSS_INFO_UPDATE = 150001, ///国王战首领信息
    SUB_G_WORLD_BOSS_JOIN_ACTIVE = 150002, ///进入国王战副本
    SUB_G_WORLD_BOSS_JOIN_ACTIVE_SUC = 150003, ///国王战进入成功
    SUB_G_WORLD_BOSS_JOIN_ACTIVE_FAIL = 150004, ///国王战进入失败
    SUB_G_WORLD_BOSS_ENCOURAGE = 150005, ///加油助威
    SUB_G_WORLD_BOSS_ENCOURAGE_SUC = 150006, ///加油助威成功
    SUB_G_WORLD_BOSS_ENCOURAGE_FAIL = 150007, ///加油助威失败
    SUB_G_WORLD_BOSS_BATTLE = 150008, ///国王战伤害
    SUB_G_WORLD_BOSS_BATTLE_SUC = 150009, ///国王战伤害成功
    SUB_G_WORLD_BOSS_BATTLE_FAIL = 150010, ///国王战伤害失败
    SUB_G_WORLD_BOSS_REWARD = 150011, ///领取奖励
    SUB_G_WORLD_BOSS_REWARD_SUC = 150012, ///领取奖励成功
    SUB_G_WORLD_BOSS_REWARD_FAIL = 150013, ///领取奖励失败
    SUB_G_WORLD_BOSS_REVIVE = 150014, ///不满血复活
    SUB_G_WORLD_BOSS_ENCOURAGE_COOL = 150015, ///清除加油冷却
    SUB_G_WORLD_BOSS_CURR_INFO = 150016, ///国王战当前活动数据信息
    SUB_G_WORLD_BOSS_EXIT_ACTIVE = 150017, ///主动退出国王战活动
    SUB_G_WORLD_BOSS_DIE = 150018, ///国王战死亡
    SUB_G_WORLD_BOSS_RECORD = 150019, ///国王战秒伤记录
    SUB_G_WORLD_BOSS_ACTIVE_OPEN = 150020, ///国王战活动开启信息
    SUB_G_WORLD_BOSS_ACTIVE_CLOSE = 150021, ///国王战活动关闭信息
    SUB_G_WORLD_BOSS_BUFF = 150022, ///获取鼓舞buff
    SUB_G_WORLD_BOSS_FIGHTINGINFO = 150023, ///国王战战斗信息

    /// 跨服战SYSTEM
    SUB_G_CROSS_SERVER_BASEINFO = 160001, ///跨服战基础信息
    SUB_G_SCHEDULE_REVIEW = 160002, ///赛程回顾
    SUB_G_CS_REWARD_INFO = 160003, ///跨服战奖励信息
    SUB_G_CS_REWARD_FAIL = 160004, ///跨服战奖励失败
    SUB_G_CS_SEAT_FIGHT_INFO = 160005, ///跨服战当前赛程（推送）
    SUB_G_CS_FIGHT_RECORD = 160006, ///本服战斗结果（跨服推送）
    SUB_G_CS_FINAL_EIGHT = 160007, ///8强赛内战斗结果（跨服推送）
    SUB_G_CS_SUPPORT_FAIL = 160008, ///竞猜失败
    SUB_G_CS_POP_TOP_INFO = 160009, ///冠亚军信息（跨服推送）
    SUB_G_CS_READY_INFO = 160010, ///报名信息（跨服推送）
    SUB_G_CS_INSPIRE_INFO = 160011, ///鼓舞信息（跨服推送）
    SUB_G_CS_INSPIRE_FAIL=160012, ///鼓舞失败
    SUB_G_CS_ACTIVE_END = 160013, ///活动结束
    SUB_G_CS_SEAT_FIGHT_READY = 160014, ///赛程进入状态
    SUB_G_SCHEDULE_REVIEW_APPLY = 160015, ///请求赛程回顾
    SUB_G_CS_REWARD_APPLY = 160016, ///跨服战奖励信息请求
    SUB_G_CS_LOOK_ACTIVE = 160017, ///观战跨服战
    SUB_G_CS_SUPPORT_APPLY = 160018, ///跨服战竞猜
    SUB_G_CS_POP_TOP_APPLY = 160019, ///冠亚军信息请求
    SUB_G_CS_READY_INFO_APPLY = 160020, ///报名信息请求
    SUB_G_CS_INSPIRE_APPLY = 160021, ///鼓舞
    SUB_G_CS_SEAT_BEFOR_APPLY = 160022, ///请求当前赛程
    SUB_G_CS_SUPPORT_SUC = 160023, ///竞猜成功
    SUB_G_CS_LOOK_FIGHT_RECORD = 160024, ///查看战斗回放
    SUB_G_CS_UPDATE_USER_DATA = 160025, ///玩家资料更新
    SUB_G_CS_UPDATE_USER_SUC = 160026, ///玩家资料更新成功
    SUB_G_CS_SEAT_FIGHT_RETURN = 160027, ///对战结查看对战数据
    SUB_G_CS_FIGHTIN = 160028, ///战斗协议
    SUB_G_CS_SEAT_FIGHT_APPLY = 160029, ///战斗协议
    SUB_G_CS_SEAT_FIGHT_SYN_POS = 160030, ///赛程战场数据转发
    SUB_G_CS_LOOK_FIGHT_FAIL = 160031, ///赛程战场数据转发
	SUB_G_CS_REWARD = 160032,///跨服战奖励已领取

    /// <summary>
    /// Title codes start at 170000, a round base, instead of the xxx001 start most modules use.
    /// </summary>
    SUB_G_ACTIVE_TITLE = 170000, //称号活动
    SUB_G_TITLE_USE = 170001, //请求使用称号
    SUB_G_TITLE_USE_SUC = 170002, //返回使用称号
    SUB_G_TITLE_USE_FAIL = 170003, //返回使用称号失败
    SUB_G_TITLE_TO_TIME =  170004,//称号过期（请求）

    /// <summary>
    /// Island codes skip 180007 and 180008.
    /// </summary>
    SUB_G_THROW_DICE = 180000, //养成活动掷骰子
    SUB_G_THROW_SUC = 180001, ///异尘迷境 掷骰子回调
    SUB_G_THROW_FAIL = 180002, ///异尘迷境 掷骰子回调失败
    SUB_G_FIGHT_EVENT = 180003, ///事件战斗
    SUB_G_COMPLETE_IMMEDIATELY = 180004, ///立刻结束事件
    SUB_G_FIGHT_EVENT_SUC = 180005, ///事件战斗成功
    SUB_G_FIGHT_EVENT_FAIL= 180006, ///事件战斗失败
    SUB_G_GIVEUP_EVENT = 180009, ///请求放弃任务
    SUB_G_GET_CHEST = 180010, ///请求领取宝箱
    SUB_G_GET_CHEST_SUC = 180011, ///请求领取宝箱成功
    SUB_G_GET_CHEST_FAIL = 180012, ///请求领取宝箱失败
    SUB_G_GIVE_THROW_TIMES = 180013, ///赠送10次翻盘机会
    SUB_G_GIVE_TIMES_FAIL = 180014, ///赠送10次翻盘机会失败
    SUB_G_UPDATE_THROW_TIMES = 180015, ///刷新抛骰子次数
    SUB_G_UPDATE_SCORE = 180016, ///刷新活动积分
    SUB_G_ISLAND_FIGHTRECORD = 180017, ///怪物岛异尘迷境战斗记录
    SUB_G_GIVE_TIMES_SUC = 180018, ///赠送10次翻盘机会成功
    SUB_G_UPDATE_TASK_TIMES = 180019, ///刷新玩家使用异尘迷境扫荡卷次数

    /// <summary>
    /// The seek module starts at 190000 and runs through 190056, except for the reordered and
    /// shared values noted at 190042 to 190045.
    /// </summary>
    SUB_G_SEEK_PLAYER_GET = 190000, ///请求玩家信息
    SUB_G_SEEK_PLAYER_RETURN = 190001, ///返回玩家信息
    SUB_G_SEEK_GOODWILL = 190002, ///友好
    SUB_G_SEEK_GOODWILL_SUC = 190003, ///友好成功
    SUB_G_SEEK_GOODWILL_FAIL = 190004, ///友好失败
    SUB_G_SEEK_SPITE = 190005, ///破坏
    SUB_G_SEEK_SPITE_SUC = 190006, ///破坏成功
    SUB_G_SEEK_SPITE_FAIL = 190007, ///破坏失败
    SUB_G_SEEK_GIVE_PRESENT = 190008, ///赠送
    SUB_G_SEEK_APPLY_PRESENT = 190009, ///申请
    SUB_G_SEEK_GIVE_PRESENT_FAIL = 190010, ///赠送失败
    SUB_G_SEEK_GET_PRESENT = 190011, ///领取赠送
    SUB_G_SEEK_SPEEDUP_PRODUCT = 190012, ///加速生产
    SUB_G_SEEK_SPEEDUP_PRODUCT_SUC = 190013, ///加速生产成功
    SUB_G_SEEK_SPEEDUP_PRODUCT_FAIL = 190014, ///加速生产失败
    SUB_G_SEEK_GET_SPEEDUP = 190015, ///别人加速
    SUB_G_SEEK_FRIEND_RECORD_UPDATE = 190016, ///事件记录更新
    SUB_G_SEEK_PLUNDER_APPLY = 190017, ///掠夺
    SUB_G_SEEK_PLUNDER_FLAG_APPLY = 190018, ///打指旗
    SUB_G_SEEK_KIDNAP_APPLY = 190019, ///绑架
    SUB_G_SEEK_RESCUE_APPLY = 190020, ///救援
    SUB_G_SEEK_PLUNDER_FAIL = 190021, ///掠夺失败
    SUB_G_SEEK_PLUNDER_RETURN = 190022, ///掠夺成功请求更新（不战斗）
    SUB_G_SEEK_PLUNDER_FLAG_RETURN = 190023, ///返回战旗
    SUB_G_SEEK_KIDNAP_FAIL = 190024, ///绑架失败
    SUB_G_SEEK_KINNAP_RETURN = 190025, ///绑架成功请求更新（不战斗）
    SUB_G_SEEK_RESCUE_FAIL = 190026, ///救援失败
    SUB_G_SEEK_RESCUE_RETURN = 190027, ///救援成功请求更新（不战斗）
    SUB_G_SEEK_WALLADDITION_UPGRADE_APPLY = 190028, ///壁垒升级请求
    SUB_G_SEEK_WALLADDITION_UPGRADE_FAIL = 190029, ///壁垒升级失败
    SUB_G_SEEK_WALLADDITION_UPGRADE_RETURN = 190030, ///壁垒升级返回
    SUB_G_SEEK_ARMY_APPLY = 190031, ///军备库请求
    SUB_G_SEEK_ARMY_FAIL = 190032, ///军备库失败
    SUB_G_SEEK_ARMY_INFO = 190033, ///军备库返回
    SUB_G_SEEK_ENTER_TOWN = 190034, ///进入玩家城市
    SUB_G_SEEK_ENTER_TOWN_SUC = 190035, ///进入玩家城市返回
    SUB_G_SEEK_ENTER_TOWN_FAIL = 190036, ///进入玩家城市失败
    SUB_G_SEEK_WALL_ADDITION_INFO = 190037, ///壁垒升级
    SUB_G_SEEK_KINNAP_DATA = 190038, ///绑架数据
    SUB_G_SEEK_RESCUE_SUC = 190039, ///救援数据
    SUB_G_SEEK_APPLY_PRESENT_SUC = 190040, ///可以获取赠送成功
    SUB_G_SEEK_APPLY_PRESENT_FAIL = 190041, ///可以获取赠送失败
    /// <summary>
    /// 190045 is also assigned to SUB_G_SEEK_KINNAP_FIGHTING further down. The two names are
    /// therefore the same value: a switch cannot have both as case labels, and ToString may give
    /// either name.
    /// </summary>
    SUB_G_SEEK_PLUNDER_SUC=190045,///掠夺获胜
    /// <summary>
    /// The values here are not in source order: 190042 to 190044 come after 190045. Numbers are
    /// fixed by assignment, not by position.
    /// </summary>
    SUB_G_SEEK_ADD_PRODUCT=190042,///攻击据点增加产出
    SUB_G_SEEK_ADD_PRODUCT_FAIL=190043,///要加产出据点被攻击失败
    SUB_G_SEEK_ADD_PRODUCT_SUC=190044,///要加产出据点被攻击胜利
    /// <summary>
    /// This shares 190045 with SUB_G_SEEK_PLUNDER_SUC above. Comparing against either name matches
    /// the same incoming code.
    /// </summary>
    SUB_G_SEEK_KINNAP_FIGHTING = 190045, ///绑卡战败返回战斗
    SUB_G_SEEK_RESCUE_FIGHTING = 190046, ///救援战斗
    SUB_G_SEEK_PLUNDER_FIGHTING = 190047, ///打指旗战败返回战斗
    SUB_G_SEEK_GIVE_PRESENT_SUC = 190048, ///赠送成功
    SUB_G_SEEK_BACK=190049,///被破坏产出减少推送
    SUB_G_SEEK_LOOK_FIGHTING = 190050,///查看战报
    SUB_G_SEEK_LOOK_FIGHTING_FAIL = 190051,///查看战报失败
    SUB_G_SEEK_PLUNDER_REQUEST  = 190052, ///请求掠夺
    SUB_G_SEEK_PLUNDER_REQUEST_SUC = 190053,///掠夺不获胜
    SUB_G_SEEK_PLUNDER_REQUEST_FAIL = 190054, ///请求掠夺失败
    SUB_G_SEEK_SPITETIMES_ADD=190055,///破坏成功通知
    SUB_G_SEEK_UPDATE_STATISTIC=190056,///通知统计次数
}
