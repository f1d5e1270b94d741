using UnityEngine;
using game_common.net_msg;

/// <summary>
/// 坦克库的静态参数类
/// </summary>
public class GarageConst
{
    /// <summary>
    /// 坦克库的状态
    /// </summary>
    public enum ViewType
    {
        NONE = 0,
        /// <summary>
        /// 锁定
        /// </summary>
        LOCKVIEW = 1,
        /// <summary>
        /// 未锁定
        /// </summary>
        UNLOCKVIEW = 2,
        /// <summary>
        /// 改造车库
        /// </summary>
        MAKEVIEW = 3,
        /// <summary>
        /// 车库
        /// </summary>
        GARAGEVIEW = 4,
        /// <summary>
        /// 装备车库
        /// </summary>
        COATVIEW = 5,
    }

    /// <summary>
    /// Static, so every garage view shares it; it reads NONE (0) until assigned.
    /// </summary>
    public static ViewType garageView;

    /// <summary>
    /// 目前选择的坦克
    /// </summary>
    public static int CurrentTank = 0;
}
