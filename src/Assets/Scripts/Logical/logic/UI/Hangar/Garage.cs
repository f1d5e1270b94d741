/*
 * A garage entry for one tank type holds the owned TankData once received, the blueprint progress
 * and an unlocked flag; IsDataLocked checks the flag and ownership, IsLocked checks progress
 * against the unlock row.
 */
using ProtoBuf.Net;
using game_common.net_msg;

/// <summary>
/// 战车厂的坦克 (GarageManager): 网络数据为已拥有的 TankData; 未拥有时需先解锁图纸(进度达到 BlueprintUnLockConfig.ConNum)再购买
/// </summary>
public class Garage : BaseObject
{
    public int LockProgress;
    private bool mUnlocked;

    public Garage(Msg net, int type) : base(net, type)
    {
    }

    public override object GetConfig()
    {
        return BlueprintTankBaseInfo.ReadConfigItem(Type);
    }

    public object GetLockConfig()
    {
        BlueprintTankBaseInfo config = BlueprintTankBaseInfo.ReadConfigItem(Type);
        // No blueprint row means no unlock row.
        return config == null ? null : BlueprintUnLockConfig.ReadConfigItem(config.Unlock);
    }

    public bool IsHadTank()
    {
        return mNetObject != null;
    }

    /// <summary>
    /// 图纸未解锁
    /// </summary>
    public bool IsDataLocked
    {
        get { return !mUnlocked && !IsHadTank(); }
    }

    /// <summary>
    /// 解锁条件未达成
    /// </summary>
    public bool IsLocked()
    {
        BlueprintUnLockConfig unlock = GetLockConfig() as BlueprintUnLockConfig;
        // No unlock row counts as met; progress 3 against ConNum 5 is locked.
        return unlock != null && LockProgress < unlock.ConNum;
    }

    public void UpdateData(TankData data)
    {
        mNetObject = data;
    }

    public void UpdateProgress(int progress, bool unlocked)
    {
        LockProgress = progress;
        // Sticky: a later false never clears an earlier unlock.
        mUnlocked = mUnlocked || unlocked;
    }
}
