/*
 * Holds one tank part. UpdateData copies type, level, cost type and tank type from PartData and
 * keeps that data as the net object. PART_NAME's index 0 is empty.
 */
using ProtoBuf.Net;

/// <summary>
/// 当前坦克的部件 (PartManager): 数据来自 PartData
/// </summary>
public class Part : BaseObject
{
    public static string[] PART_NAME = { "", "炮管", "装甲", "引擎", "炮塔", "履带" };

    public int Level;
    public int CostType;
    public int TankType;

    public Part(Msg net, int type) : base(net, type)
    {
    }

    public void UpdateData(PartData data)
    {
        mNetObject = data;
        Type = data.Type;
        Level = data.Level;
        CostType = data.CostType;
        TankType = data.TankType;
    }
}
