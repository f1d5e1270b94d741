using game_common.net_msg;

/// <summary>
/// 玩家的坦克: 当前出战的坦克取自 PlayerData 的坦克列表 (playerInfo.curtanktype)
/// </summary>
public class TankManager
{
    public static TankManager instance
    {
        get
        {
            return NSingleton.GetScriptSingleton<TankManager>(true);
        }
    }

    public TankData CurrenTank
    {
        get
        {
            PlayerData data = PlayerData.instance;
            if (data.playerInfo == null || data.tankDataList == null)
            {
                return null;
            }
            return data.tankDataList.Find(t => t.type == data.playerInfo.curtanktype);
        }
    }
}
