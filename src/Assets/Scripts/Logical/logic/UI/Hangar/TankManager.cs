/*
 * Keeps the player's owned TankData list and the chosen tank type, and lazily builds one blueprint
 * Tank per BlueprintTankBaseInfo row. A tank data update either replaces the whole list or merges
 * by type. The list object itself is handed to PlayerData.tankDataList, so later changes show
 * there too.
 */
using System.Collections.Generic;
using game_common.net_msg;

/// <summary>
/// 玩家的坦克: 已拥有坦克的 TankData (MsgUpdateTankInfo), 出战坦克, 以及每个类型的图纸 Tank (MsgUpdateBlueprintInfo)
/// </summary>
public class TankManager
{
    public bool HadUpdatedInfo;
    private List<TankData> mTankDatas = new List<TankData>();
    private List<Tank> mTanks;
    private int mCurrentType;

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
            return GetTankByType(mCurrentType);
        }
    }

    public TankData GetTankByType(int type)
    {
        return mTankDatas.Find(t => t.type == type);
    }

    public void SetCurrentTank(int type)
    {
        mCurrentType = type;
        PlayerData data = PlayerData.instance;
        if (data.playerInfo != null)
        {
            data.playerInfo.curtanktype = type;
            data.playerInfo.tankdata = CurrenTank;
        }
    }

    /// <summary>
    /// type &lt;= 0: 全部坦克; 否则只更新下发的坦克
    /// </summary>
    public void UpdateTankDataInfo(TankData[] tanks, int type)
    {
        if (type <= 0)
        {
            mTankDatas.Clear();
        }
        foreach (TankData tank in tanks)
        {
            // Removing by type first keeps at most one entry per type. A later duplicate in the
            // same array replaces the earlier one.
            mTankDatas.RemoveAll(t => t.type == tank.type);
            mTankDatas.Add(tank);
        }
        PlayerData.instance.tankDataList = mTankDatas;
        HadUpdatedInfo = true;
    }

    public Tank[] GetTanks()
    {
        if (mTanks == null)
        {
            mTanks = new List<Tank>();
            for (int i = 0; i < BlueprintTankBaseInfo.Size; i++)
            {
                // Types are numbered from 1: with Size 3 the tanks are types 1, 2 and 3.
                mTanks.Add(new Tank(null, i + 1));
            }
        }
        return mTanks.ToArray();
    }

    public void UpdateTankInfo(TankBlueprintData[] blueprints, int type)
    {
        // Builds the blueprint list if needed. Blueprint data whose type has no matching Tank is
        // dropped.
        GetTanks();
        foreach (TankBlueprintData data in blueprints)
        {
            Tank tank = mTanks.Find(t => t.Type == data.type);
            if (tank != null)
            {
                tank.UpdateData(data);
            }
        }
    }
}
