/// <summary>
/// 商店货币类型: 金币, 钻石, 人民币
/// </summary>
public enum ShopType
{
    Coin,
    Gold,
    RMB,
}
