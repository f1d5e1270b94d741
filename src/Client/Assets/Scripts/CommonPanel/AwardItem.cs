// 奖励物品：类别 (1 金币, 2 积分, 3 银币, 4 涂装, 5 标志, 6 坦克, 7 体力) 和数量
public class AwardItem
{
    public int Item;
    public int Num;
}
