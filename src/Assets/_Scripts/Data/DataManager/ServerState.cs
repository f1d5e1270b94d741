/// <summary>
/// 分区状态 (ClientAreaInfo.state): 0 空闲, 1 拥挤, 2 新区推荐, 3 维护 (AreaItemController, EnterController)
/// </summary>
public enum ServerState
{
    FREE = 0,
    RECOMMEND = 2,
    MAINTAIN = 3,
}
