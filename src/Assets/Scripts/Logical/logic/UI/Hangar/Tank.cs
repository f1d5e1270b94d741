using ProtoBuf.Net;
using game_common.net_msg;

/// <summary>
/// 图纸坦克 (TankManager.GetTanks): Type 对应 BlueprintTankBaseInfo, 网络数据为 TankBlueprintData
/// </summary>
public class Tank : BaseObject
{
    /// <summary>
    /// Network data stays null until UpdateTankInfo supplies a blueprint of this Type.
    /// </summary>
    public Tank(Msg net, int type) : base(net, type)
    {
    }

    public override object GetConfig()
    {
        return BlueprintTankBaseInfo.ReadConfigItem(Type);
    }

    public void UpdateData(TankBlueprintData data)
    {
        mNetObject = data;
    }
}
