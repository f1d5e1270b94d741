/// <summary>
/// 争霸活动编号 (MsgEnrollToMatch.enrollid)
/// </summary>
public enum HegemonyViewType
{
    Match = 1,
}
