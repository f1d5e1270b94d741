/// <summary>
/// 掉落道具的 buff 种类 (位标志, 与服务器的 buff 值一致)
/// </summary>
public enum BuffType
{
    AttackBuf = 1,
    MoveBuf = 2,
    FireBuf = 4,
}
