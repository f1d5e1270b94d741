using game_common.net_msg;

/// <summary>
/// 涂装 (CoatManager): Type 对应 Coats 表, CoatType 2 为坦克专属皮肤, 0 号为空涂装
/// </summary>
public class Coat
{
    public int Type;
    private TankData mTank;

    public Coat(TankData tank, int type)
    {
        mTank = tank;
        Type = type;
    }

    public Coats GetConfig()
    {
        return Coats.ReadConfigItem(Type);
    }

    public bool IsSpecial()
    {
        Coats config = GetConfig();
        return config != null && config.CoatType == 2;
    }
}
