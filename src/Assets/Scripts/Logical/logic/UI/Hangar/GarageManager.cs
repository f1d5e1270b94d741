/*
 * Holds one Garage per blueprint tank type; Initialize must run first, and the server's tank list
 * and blueprint arrays then update those entries in place.
 */
using System.Collections.Generic;
using game_common.net_msg;

/// <summary>
/// 战车厂: 每个坦克类型一个 Garage, 按 BlueprintTankBaseInfo 的类型排列
/// </summary>
public class GarageManager
{
    private List<Garage> mGarages = new List<Garage>();

    public static GarageManager instance
    {
        get
        {
            return NSingleton.GetScriptSingleton<GarageManager>(true);
        }
    }

    public void Initialize()
    {
        mGarages.Clear();
        for (int i = 0; i < BlueprintTankBaseInfo.Size; i++)
        {
            // Entry i holds type i+1, so a Size of 3 gives types 1, 2 and 3;
            // UpdateBlueprintProgress relies on this order.
            mGarages.Add(new Garage(null, i + 1));
        }
    }

    public Garage[] GetGarages()
    {
        return mGarages.ToArray();
    }

    public void UpdateGaragesInfo(TankData[] tanks)
    {
        foreach (TankData tank in tanks)
        {
            // Tanks of a type with no entry are skipped.
            Garage garage = mGarages.Find(g => g.Type == tank.type);
            if (garage != null)
            {
                garage.UpdateData(tank);
            }
        }
    }

    /// <summary>
    /// progress[i] 为第 i+1 号坦克的解锁进度, unlockTank 为已解锁图纸的坦克
    /// </summary>
    public void UpdateBlueprintProgress(int[] progress, int[] unlockTank)
    {
        for (int i = 0; i < mGarages.Count; i++)
        {
            Garage garage = mGarages[i];
            // A short progress array leaves the rest at their old progress.
            garage.UpdateProgress(i < progress.Length ? progress[i] : garage.LockProgress, System.Array.IndexOf(unlockTank, garage.Type) >= 0);
        }
    }
}
