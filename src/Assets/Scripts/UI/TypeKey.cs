/// <summary>
/// UICacheManager缓存的弹窗消息类型
/// </summary>
public enum TypeKey
{
    MsgDailySign,
    MsgOffLineReward,
    MsgBuyEnergy,
    MsgMailInfo,
}
