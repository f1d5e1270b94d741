using ProtoBuf.Net;

/// <summary>
/// 车库物品基类: Type 对应配置表, 网络数据为服务器下发的 Msg (可为 null)
/// </summary>
public class BaseObject
{
    public int Type;
    protected Msg mNetObject;

    /// <summary>
    /// net is null for items the player has no server data for. GetConfig returns null unless a
    /// subclass overrides it.
    /// </summary>
    public BaseObject(Msg net, int type)
    {
        mNetObject = net;
        Type = type;
    }

    public virtual object GetConfig()
    {
        return null;
    }

    public virtual object GetNetObject()
    {
        return mNetObject;
    }
}
