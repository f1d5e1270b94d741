using UnityEngine;

/// <summary>
/// Inspector references for the player info bar. It holds no logic, only serialized fields.
/// </summary>
public class PlayerInfoBinding : BindingParams
{
    #region 信息栏

    /// <summary>
    /// 金币
    /// </summary>
    [SerializeField]
    UILabel Gold;

    /// <summary>
    /// 现金
    /// </summary>
    [SerializeField]
    UILabel Coin;

    /// <summary>
    /// 等级
    /// </summary>
    [SerializeField]
    UILabel Level;

    /// <summary>
    /// 玩家名字
    /// </summary>
    [SerializeField]
    UILabel Name;

    /// <summary>
    /// 成就分
    /// </summary>
    [SerializeField]
    UILabel AchieveValue;

    /// <summary>
    /// 成就图标
    /// </summary>
    [SerializeField]
    UISprite Achieve;

    /// <summary>
    /// 玩家头像
    /// </summary>
    [SerializeField]
    UISprite HeadIcon;

    /// <summary>
    /// 消耗能量
    /// </summary>
    [SerializeField]
    UIEnergyProgress Energy;

    /// <summary>
    /// 消息新
    /// </summary>
    [SerializeField]
    GameObject MailNew;

    /// <summary>
    /// 消息数量
    /// </summary>
    [SerializeField]
    UILabel MailNum;

    /// <summary>
    /// 增加金币按钮
    /// </summary>
    [SerializeField]
    GameObject ButtonShop;

    /// <summary>
    /// 多功能返回按钮
    /// </summary>
    [SerializeField]
    GameObject ButtonReturn;

    /// <summary>
    /// 满精力
    /// </summary>
    [SerializeField]
    GameObject ButtonFull;

    /// <summary>
    /// 显示增加能量界面按钮
    /// </summary>
    [SerializeField]
    GameObject ButtonEnergy;

    /// <summary>
    /// 邮件按钮
    /// </summary>
    [SerializeField]
    GameObject ButtonMail;

    /// <summary>
    /// SerializeField is needed for these private fields to be saved and shown in the Inspector.
    /// </summary>
    [SerializeField]
    Transform ShopPanel;

    #endregion
}
