// 道具编号(ConsumeItemConfig 的 ItemId),兑换码的 extend 中 "item" 用它
public static class ItemConfig
{
    public const int ITEM_ENERGE = 1;
    public const int ITEM_SKILL_POINT = 2;
    public const int ITEM_RELIVE_AGAIN = 3;
}
