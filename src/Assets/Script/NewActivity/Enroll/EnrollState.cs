/// <summary>
/// 报名匹配状态
/// </summary>
public enum EnrollState
{
    UnMatching = 0,
    InMatching = 1,
}
