/*
 * A coat reads its Coats row by Type: CoatType 2 picks the second coat atlas, Time gives the
 * usable seconds, and ownership and equipping come from the given tank's time_coats and
 * type_curcoating.
 */
using ProtoBuf.Net;
using game_common.net_msg;

/// <summary>
/// 涂装 (CoatManager): Type 对应 Coats 表, CoatType 2 为坦克专属皮肤, 0 号为空涂装
/// 坦克的 time_coats 为服务器记录的已购涂装及购买时的服务器时间(秒), 可用 Coats.Time 秒, 到期后由服务器移除
/// </summary>
public class Coat : BaseObject
{
    public Coat(Msg net, int type) : base(net, type)
    {
    }

    public override object GetConfig()
    {
        return Coats.ReadConfigItem(Type);
    }

    public bool IsSpecial()
    {
        Coats config = GetConfig() as Coats;
        return config != null && config.CoatType == 2;
    }

    public UIAtlas Atlas
    {
        get { return ProtypePool.instance.GetAtlas(IsSpecial() ? ProtypePool.AtlasType.CoatAtlas2 : ProtypePool.AtlasType.CoatAtlas); }
    }

    public uint TimeCanEquip
    {
        get
        {
            Coats config = GetConfig() as Coats;
            // A missing row gives 0 seconds.
            return config == null ? 0 : (uint)config.Time;
        }
    }

    public uint TimeHadEquip(TankData tank)
    {
        // With no tank, null records go to Sign.UsedTime with this type and the usable span.
        return Sign.UsedTime(tank == null ? null : tank.time_coats, Type, TimeCanEquip);
    }

    public bool IsOwned(TankData tank)
    {
        // Type 0 counts as owned even without a tank.
        return Type == 0 || (tank != null && tank.time_coats.Exists(t => t.type == Type));
    }

    public bool IsEquipInTank(TankData tank)
    {
        return tank != null && tank.type_curcoating == Type;
    }
}
