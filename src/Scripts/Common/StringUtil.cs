/*
 * Collects the Chinese text the UI shows as static readonly strings, loosely grouped by screen.
 * The groups are login and server choice, battle HUD, shop and exchange, legion, garage and tank
 * purchase, strengthening, team and activity panels. Many entries are composite format strings
 * whose {0} and {1} slots callers fill through String.Format, so the number and order of arguments
 * must match the slots. Several embed NGUI markup such as [FFFF00]...[-], which colors the
 * enclosed text in an NGUI label. GameUtil's time formatters read the TIME_BETWEEN_ entries
 * directly.
 */
using UnityEngine;


/// <summary>
/// 字符串常量定义
/// </summary>
public static class StringUtil
{
    public static readonly string TODO = "敬请期待...";

    /// <summary>
    /// Dialog title plus the OK, Cancel and Continue button labels.
    /// </summary>
    public static readonly string TITLE = "提示";
    public static readonly string OK = "确定";
    public static readonly string CANCEL = "取消";
    public static readonly string CONTINUE = "继续";

    /// <summary>
    /// Exit confirmation that also mentions daily sign-in and offline battle income.
    /// </summary>
    public static readonly string EXIT_GAME_TIP = "是否退出游戏?（每日签到得好礼! 在离线状态下您的坦克也将为您战斗,再次上线可获取收益.）";
    public static readonly string CHECK_ACCELERATOR_TIP = "系统检测到不稳定信息,需要重新登录!";
    public static readonly string KICK_PLAYER_TIP = "系统检测到你的账号在其他地方登陆，请确认后重新登陆!";

    
    /// <summary>
    /// Shown when a server area is full, the case that GameUtil.AREA_FULL codes.
    /// </summary>
    public static readonly string AREA_FULL_TIP = "该区战斗位置已满，请稍后再登或者更换其它区开始战斗";
    
	public static readonly string GAME_VERSION_LOW 		= "当前游戏版本过低，建议下载最新版本.";

	
	
    public static readonly string CONNECT_SERVER_FAIL = "连接服务器失败!";
    public static readonly string REQUEST_LOGIN_ERROR = "服务器暂未开放,请稍后再尝试!";
    public static readonly string AREA = "服";


    /// <summary>
    /// Status labels named after GameUtil's AREA_FULL, AREA_NEW and AREA_CLOSE codes; AREA_NORMAL
    /// has none.
    /// </summary>
    public static readonly string AREA_FULL = "爆满";
    public static readonly string AREA_NEW = "新区";
    public static readonly string AREA_CLOSE = "维护";
    /// <summary>
    /// Maintenance alert asking the player to pick another server.
    /// </summary>
    public static readonly string AREA_CLOST_ALERT = "服务器维护中，请选择其它服务器!";
    public static readonly string SELECTED_AREA_EMPTY = "请先选择区域";

    public static readonly string VERSION = "版本号：";

    public static readonly string TUTORIAL = "教学模式";
    public static readonly string TUTORIAL_TITLE = "新兵教程";
    public static readonly string TUTORIAL_EXIT = "确定要退出新兵教程吗？";
    public static readonly string TUTORIAL_DIALOG_CLOSE_TIPS = "点击屏幕任意位置继续...";



    #region BattlePanle由CS部分提供
    public static readonly string LIMIT_DIAMOND = "钻石不足...";
    public static readonly string FIRE = "开火";
    public static readonly string REBORN = "正在复活...";
    /// <summary>
    /// {0} fills the killer in "killed by {0}".
    /// </summary>
    public static readonly string KILLED = "被{0}击杀";
    /// <summary>
    /// {0} takes the remaining respawn seconds.
    /// </summary>
    public static readonly string REBORN_TIMER = "复活{0}秒";
    public static readonly string ZERO = "0";
    public static readonly string GAME_OVER = "退出战斗{0}";


    /// <summary>
    /// Kill-streak announcements for one through ten kills, one field per count; nothing here
    /// covers streaks above ten.
    /// </summary>
    public static readonly string DESTROY_COUNT_1 = "第一滴血";
    public static readonly string DESTROY_COUNT_2 = "双杀";
    public static readonly string DESTROY_COUNT_3 = "大杀特杀";
    public static readonly string DESTROY_COUNT_4 = "主宰比赛";
    public static readonly string DESTROY_COUNT_5 = "杀人如麻";
    public static readonly string DESTROY_COUNT_6 = "无人能挡";
    public static readonly string DESTROY_COUNT_7 = "变态杀戮";
    public static readonly string DESTROY_COUNT_8 = "妖怪般的杀戮";
    public static readonly string DESTROY_COUNT_9 = "如同神一般";
    public static readonly string DESTROY_COUNT_10 = "超越神的杀";
    #endregion BattlePanle

    /// <summary>
    /// Each holds one {0} slot for a whole number. GameUtil.GetTimeBetweenSec uses the DAY, HOUR,
    /// MINUTE and SECOND entries but not YEAR.
    /// </summary>
    public static readonly string TIME_BETWEEN_YEAR = "{0}年";
    public static readonly string TIME_BETWEEN_DAY = "{0}天";
    public static readonly string TIME_BETWEEN_HOUR = "{0}小时";
    public static readonly string TIME_BETWEEN_MINUTE = "{0}分钟";
    public static readonly string TIME_BETWEEN_SECOND = "{0}秒";


    #region BattlePanle所有的来自Service

    
    /// <summary>
    /// Announces an incoming supply drop.
    /// </summary>
    public static readonly string DropItemPrepared = "补给品即将到达...";
    public static readonly string GAME_END_NOTICE = "战斗即将结束";

    public static readonly string BATTLE_MELEE = "自由战";
    public static readonly string BATTLE_TEAM = "组队战";
    /// <summary>
    /// Live team lead status, followed by the final win and loss banners.
    /// </summary>
    public static readonly string BATTLE_MY_TEAM_WIN = "我方领先";
    public static readonly string BATTLE_ENEMY_TEAM_WIN = "敌方领先";
    public static readonly string BATTLE_MY_TEAM_WIN_OVER = "战斗胜利";
    public static readonly string BATTLE_ENEMY_TEAM_WIN_OVER = "战斗失败";
    public static readonly string BATTLE_FLAG_SUCCESS = "占领成功";
    public static readonly string BATTLE_FLAG_FAIL = "占领失败";

    #endregion BattlePanle



    public static readonly string SHOP_EXTRA_INFO       = "多送";
    /// <summary>
    /// {0} takes a currency name, for example SHOP_GOLD or SHOP_COIN.
    /// </summary>
    public static readonly string SHOP_NOT_ENOUGH       = "你的{0}不足,不能继续操作!";
    public static readonly string SHOP_NOT_ENOUGH_CONTINUE = "是否立即前往商城兑换?";

    /// <summary>
    /// Four slots: the amount and currency spent, then the amount and item received. [00ff00] turns
    /// each number green until [-] restores the previous color in an NGUI label.
    /// </summary>
    public static readonly string SHOP_BUY_TIP          = "确定花费[00ff00]{0}[-]{1}兑换[00ff00]{2}[-]{3}?";
    public static readonly string SHOP_GOLD             = "钻石";
    public static readonly string SHOP_COIN             = "军费";

	
    /// <summary>
    /// EXCHANGE_FORMAT_ERR below carries exactly the same text.
    /// </summary>
    public static readonly string EXCHANGE_FAIL         = "兑换失败,兑换码已兑换过或者不存在，请检查兑换码后再操作!";
	public static readonly string EXCHANGE_FORMAT_ERR         = "兑换失败,兑换码已兑换过或者不存在，请检查兑换码后再操作!";
	
	public static readonly string NETWORK_ERROR         = "当前无网络或网络异常,游戏将停止运行!请确认可使用的网络!";
	/// <summary>
	/// Asks whether to keep downloading on a non-WiFi connection.
	/// </summary>
	public static readonly string NETWORK_NOT_WIFI     	= "当前网络不是WIFI网络，是否继续下载?"; 

    public static readonly string LEGION_CREATE_ERR     = "军团创建失败,军团名字已被使用";
    /// <summary>
    /// Suffix meaning "ago", placed after an elapsed-time value.
    /// </summary>
    public static readonly string TIME_BETWEE_SUFIX        = "前";
    public static readonly string ONLINE                = "在线";

    public static readonly string VERIFY_AUTOMATIC      = "自动同意";
    public static readonly string VERIFY_MANUALLY       = "需要验证";

    /// <summary>
    /// Legion rank titles, from head down to ordinary member.
    /// </summary>
    public static readonly string LEGION_HEAD_TITLE     = "军团团长";
    public static readonly string LEGION_DEPUTY_TITLE   = "军团副团长";
    public static readonly string LEGION_ELITE_TITLE    = "军团精英";
    public static readonly string LEGION_COMMON_TITLE   = "军团成员";


    /// <summary>
    /// Join button states: under review, and apply.
    /// </summary>
    public static readonly string JION_WAIT             = "审核中";
    public static readonly string JION_REQUEST          = "申请";

    
    public static readonly string APPOINT_DEPUTY        = "任命副团长";
    public static readonly string DROPOUT_DEPUTY        = "卸任副团长";
    public static readonly string LEGION_DROP_ALERT_ERR = "不存在该申请或者你不是团长或副团长!";

    
    public static readonly string LEGION_VACANCY        = "空缺";

    public static readonly string DROP_OUT_SELF         = "退出";
    public static readonly string DROP_OUT_OTHER        = "请退";

    public static readonly string TIME_LEFT             = "剩余";

    

    /// <summary>
    /// The {0} reads as a verdict, matching LEGION_ACCEPT or LEFION_REFUSE just below.
    /// </summary>
    public static readonly string RESPONSE_JION         = "你申请的军团已经被{0}";
    public static readonly string LEGION_ACCEPT         = "通过";
    public static readonly string LEFION_REFUSE         = "拒绝";


    public static readonly string LEGION_BATTLE_NOTICE  = "军团成员邀请你参加组队战，是否同意？";

    public static readonly string LEGION_EMPTY          = "--";

    public static readonly string LEGION_NAME           = "输入要查找的军团";



    public static readonly string LEGION_SET_ERR        = "操作军团数据失败,没有权限或者数据不存在!";

    public static readonly string LEGION_REQUEST_WAIT = "等待军团管理员审核中";

    public static readonly string LEGION_MEM_FULL       = "军团人员已经达到上限，无法继续操作!";

    /// <summary>
    /// Slot order here is {0} level then {1} diamonds. LEGION_CREATE below swaps them to {0}
    /// diamonds then {1} level, so the arguments must be passed in a different order.
    /// </summary>
    public static readonly string LEGION_CREATE_TIP = "成功创建等级为[ffff00]{0}[-]的军团需要[ffff00]{1}[-]钻石";
    public static readonly string LEGION_CREATE         = "是否花费[ffff00]{0}[-]钻石创建等级为[ffff00]{1}[-]的军团.";





	/// <summary>
	/// 购买解锁Container数据定义
	/// </summary>
	#region ========TankDataProxy===PopContainerLevelPanel===========
	
	public static readonly string MEET_CONDITION = "(达到)";
	/// <summary>
	/// Suffix after a condition, paired with MEET_CONDITION: not reached versus reached.
	/// </summary>
	public static readonly string UNMEET_CONDITION = "(未达到)";
	
	/// <summary>
	/// @brief ==TankDataProxy 手动添加保险
	/// </summary>
	public static readonly string GARAGE_BINGGONGCHANG = "兵工厂";
	/// <summary>
	/// @brief ==TankDataProxy 手动添加保险
	/// </summary>
	public static readonly string GARAGE_TANKKU = "车 库";
	/// <summary>
	/// @brief ==TankDataProxy
	/// </summary>
	public static readonly string GARAGE_BUY = "购买";
	/// <summary>
	/// @brief ==TankDataProxy
	/// </summary>
	public static readonly string GARAGE_LOCK = "解锁";
	/// <summary>
	/// @brief ==TankDataProxy
	/// </summary>
	public static readonly string TANK_NOT_HAVE = "坦克暂时未开放，敬请期待";
	/// <summary>
	/// @brief ==TankDataProxy
	/// </summary>
	public static readonly string TANK_GARAGE_BUY_TIP = "你确定是否花费{0}钻石购买一个车库?";
	
	
	/// <summary>
	///  购买或装备按钮状态
	/// </summary>
	public static readonly string TANK_BUY_STATE1 = "装备";
	/// <summary>
	/// The equipped state, counterpart of TANK_BUY_STATE1's equip label.
	/// </summary>
	public static readonly string TANK_BUY_STATE2 = "已装备";
	
	/// <summary>
	/// Touch prompts for buying and equipping.
	/// </summary>
	public static readonly string BUY_DECK = "触摸购买";
	public static readonly string EQUIP_DECK = "触摸装备";

	
	public static readonly string NOT_ENOUGH = "不足";
	/// <summary>
	/// Two slots fill in the required material and count.
	/// </summary>
	public static readonly string UPGRDE_MATERIAL_NOT_ENOUGH = "当前升级需要{0}{1}个,材料不足,无法继续!";
	
	public static readonly string SKILL_LOCK = "购买坦克后拥有";
	public static readonly string SKILL_UNLOCK = "战斗被动技能";
	/// <summary>
	/// {0} is a tank name, highlighted yellow by [FFFF00].
	/// </summary>
	public static readonly string TANK_NOT_FIGHT = "选择的 [FFFF00]{0}[-] 坦克未出战,不能操作!请先出战";
	public static readonly string TANK_IS_FIGHT = "坦克 [FFFF00]{0}[-]出战中,不能出售!";
	
	/// <summary>
	/// Garage-full message asking the player to buy slots or sell a tank first.
	/// </summary>
	public static readonly string TNNK_IS_FULL = "车库已经满了，不能再制造坦克,请先购买更多车位或出售其他坦克!";
	/// <summary>
	/// {0} is the diamond cost of unlocking the current tank.
	/// </summary>
	public static readonly string TANK_UNLOCK_COST = "确定花费[FFFF00]{0}[-]钻石,解锁当前坦克!";
	public static readonly string TANK_UNLICK_NOTICE = "确认解锁坦克[FFFF00]{0}[-]";					
	
	
	public static readonly string TANK_BUY_NOTICE	               = "确认购买坦克[FFFF00]{0}[-]";
    /// <summary>
    /// {0} is the diamond cost of a rename.
    /// </summary>
    public static readonly string CHANGE_NAME_TIP = "成功修改名字将消耗[FFFF00]{0}[-]钻石,是否继续?";
    
	
	
	
	/// <summary>
	/// Starts with two line breaks so the tutorial hint sits below any preceding text. [sub] is
	/// NGUI subscript markup, and [-] ends only the yellow color.
	/// </summary>
	public static readonly string TANK_MATERIAL_GUIDE			  = "\n\n  [sub][FFFF00]新手引导：点击确认前往战斗[-]";
	
	
	#endregion
    /// <summary>
    /// 坦克强化数据字符串
    /// </summary>
    #region ======TankStrengthenPanel=======
	public static readonly string TANK_STRE_MAX						= "强化 MAX";
	/// <summary>
	/// {0} lists the parts that can still be strengthened.
	/// </summary>
	public static readonly string TANK_STRE_PART			            = "可强化部位：{0}";
	public static readonly string TANK_STRE_NOT			                = "缺少强化所需的材料";
	
	/// <summary>
	/// {0} names the missing material, shown green, before asking whether to go to battle for it.
	/// </summary>
	public static readonly string TANK_STRE_MAT							= "强化所需的[00FF00]{0}[-]不足,是否前往战场获取材料?";
	
    #endregion	
	
	/// <summary>
	///  组队UI的一些提示
	/// </summary>
    #region =====TeamPanel begin=====
	public static readonly string BATTLE_KICK_PLAYER 				= "将玩家 [FFFF00]{0}[-]从战场队伍中提出!";
    #endregion
	
	
	
	public static readonly string NO_FUNCTION_TIP 					= "功能暂未开放,敬请期待!";
	public static readonly string COMSUNM_DES 					    = "消耗品";

    #region =======ActivityPanel======

    /// <summary>
    /// Match and cancel-match button labels.
    /// </summary>
    public static readonly string MATCH = "开始匹配";
    public static readonly string UNMATCH = "取消匹配";
    public static readonly string MATCH_ERROR = "活动匹配失败,请在活动时间了再重新匹配!";
    /// <summary>
    /// Two slots for the two activity time windows.
    /// </summary>
    public static readonly string ACTIVITY_NOT_TIME			        = "当前不在活动匹配时间内,活动时间为{0}和{1},请按时参加!";
    public static readonly string ACTIVITY_NOT_TANK			        = "你当前出战的坦克不再匹配要求中!";
    /// <summary>
    /// {0} is the activity name and {1} the energy deducted, printed after a minus sign in [FF5500]
    /// orange.
    /// </summary>
    public static readonly string ACTIVITY1_ENTER_TIP               = "活动[FFFF00]{0}[-]匹配成功,确认是否进入战场?([00DDDD]成功匹配进入战场将扣除体力[-][FF5500]-{1}[-])"; 
	/// <summary>
	/// {0} is the activity being matched.
	/// </summary>
	public static readonly string MATCH_CANCEL                      = "活动[FFFF00]{0}[-]匹配中,确认是否取消匹配?";               
    #endregion

	/// <summary>
	/// States the naming rule of 2 to 8 Chinese or English letters, digits or underscores; the text
	/// alone enforces nothing.
	/// </summary>
	public static readonly string NAME_ERROR							= "名字须由2-8个中英文或数字下划线组成";
	public static readonly string NAME_EXIST							= "这个名字已经存在!";

	/// <summary>
	/// Generic rename failure: either too few diamonds or illegal characters.
	/// </summary>
	public static readonly string NAME_ERROR2							= "数据异常(钻石不足或名字含非法字符).";
	
}
