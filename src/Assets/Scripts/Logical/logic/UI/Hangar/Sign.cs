/*
 * Describes one badge, whose config row is looked up in Signs by Type. Ownership, equipped state
 * and elapsed use are read from a tank's time_signs and type_cursign. Elapsed use is the server
 * time since purchase, capped at the config's Time.
 */
using System.Collections.Generic;
using ProtoBuf.Net;
using game_common.net_msg;

/// <summary>
/// 徽章 (SignManager): Type 对应 Signs 表, 0 号为无徽章; 坦克的 time_signs 记录购买时的服务器时间(秒)
/// </summary>
public class Sign : BaseObject
{
    public Sign(Msg net, int type) : base(net, type)
    {
    }

    public override object GetConfig()
    {
        return Signs.ReadConfigItem(Type);
    }

    public uint TimeCanEquip
    {
        get
        {
            Signs config = GetConfig() as Signs;
            return config == null ? 0 : (uint)config.Time;
        }
    }

    public uint TimeHadEquip(TankData tank)
    {
        return UsedTime(tank == null ? null : tank.time_signs, Type, TimeCanEquip);
    }

    public bool IsOwned(TankData tank)
    {
        // Badge 0 counts as owned even when the tank is null.
        return Type == 0 || (tank != null && tank.time_signs.Exists(t => t.type == Type));
    }

    public bool IsEquipInTank(TankData tank)
    {
        return tank != null && tank.type_cursign == Type;
    }

    // 购买后已用的时间 (按服务器时间), 不超过可用时间
    public static uint UsedTime(List<TimeData> times, int type, uint max)
    {
        TimeData data = times == null ? null : times.Find(t => t.type == type);
        uint now = TimerTicker.instance.time;
        if (data == null || data.time > now)
        {
            return 0;
        }
        // For example, bought at 1000 with now at 1600 and a max of 300: the elapsed 600 is capped
        // to 300.
        return now - data.time < max ? now - data.time : max;
    }
}
