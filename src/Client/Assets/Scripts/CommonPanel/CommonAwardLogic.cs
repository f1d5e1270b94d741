/// <summary>
/// 奖励弹窗的奖励类型, 与CommonAward.UpdateData的Item编号一致
/// </summary>
public class CommonAwardLogic
{
    public enum AwardType
    {
        COIN = 3,
    }
}
