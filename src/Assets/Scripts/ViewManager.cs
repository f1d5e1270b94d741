/*
 * Routes view switches. When the singleton is first built, it subscribes UpdateView to
 * Notice.OnSwitchToView. UpdateView records the number as ViewState and passes it to any
 * MainUILogicControl in the scene. Several names share one number: MAIN_VIEW and NORMAL_VIEW,
 * BATTLE_VIEW and SOURC_VIEW, and the VIEW_ARSENAL aliases. The ViewType, ViewStateType,
 * ViewState, UIViewState and GameState types below only rename these numbers, so code handling one
 * value also handles every alias of it.
 */
using UnityEngine;

/// <summary>
/// 界面路由：监听 Notice.OnSwitchToView，记录当前界面并让 MainUILogicControl 切换面板
/// </summary>
public class ViewManager
{
    /// <summary>
    /// No constant here uses 10. A new view given an existing number would be routed as that view.
    /// </summary>
    public const int NORMAL_VIEW = 1;           //主界面
    public const int MAIN_VIEW = NORMAL_VIEW;
    public const int SHOP_VIEW = 2;             //军工厂(坦克库)
    public const int INFO_VIEW = 3;             //战车厂(涂装)
    public const int SETTING_VIEW = 4;
    public const int MAKE_VIEW = 5;             //兵工厂(强化)
    public const int TASK_VIEW = 6;             //匹配中,面板不变
    public const int BATTTLE_END_VIEW = 7;      //战斗结算
    public const int SHOP_VIEW_FULLSCREEN = 8;  //全屏
    public const int SOURC_VIEW = 9;            //战场选择
    public const int BATTLE_VIEW = SOURC_VIEW;
    public const int LEGION_VIEW = 11;
    public const int RANK_VIEW = 12;
    public const int RANK_GUILD_VIEW = 13;
    public const int BAG_VIEW = 14;
    public const int RANK_PLAYERINFO = 15;
    public const int MILITARY_VIEW = 16;
    public const int HEGEMONY_VIEW = 17;        //1945活动
    public const int VIEW_ARSENAL = MAIN_VIEW;
    public const int VIEW_ARSENAL_INFO = SHOP_VIEW;
    public const int VIEW_ARSENAL_COAT = INFO_VIEW;
    public const int VIEW_COMBAT_SELECT = MAKE_VIEW;

    public static class EViewID
    {
        public const int Legion = LEGION_VIEW;
        public const int Main = MAIN_VIEW;
    }

    public static bool NeedShowNameSelect;

    /// <summary>
    /// Created on first access, and the constructor subscribes UpdateView, so routing starts only
    /// after instance has been read once.
    /// </summary>
    private static ViewManager _instance;
    public static ViewManager instance
    {
        get
        {
            if (_instance == null)
                _instance = new ViewManager();
            return _instance;
        }
    }

    public int ViewState { get; private set; }
    public int ViewNextState { get; set; }
    public bool IsFrom1945View { get; set; }
    public bool IsFromeRankView { get; set; }
    public bool IsShopView { get; set; }

    private ViewManager()
    {
        Notice.OnSwitchToView.Listen(UpdateView);
    }

    public void Initalize()
    {
        Reset();
    }

    /// <summary>
    /// Clears the current view and the flags but keeps the subscription made in the constructor.
    /// </summary>
    public void Reset()
    {
        ViewState = 0;
        ViewNextState = 0;
        IsFrom1945View = false;
        IsFromeRankView = false;
        IsShopView = false;
    }

    public void UpdateView(int view)
    {
        ViewState = view;
        // Every switch drops any pending next view.
        ViewNextState = 0;
        // Looked up on each switch; without a MainUILogicControl in the scene, only ViewState
        // changes.
        MainUILogicControl main = Object.FindObjectOfType<MainUILogicControl>();
        if (main != null)
            main.UpdateView(view);
    }
}

// 其他模块使用的界面编号,与 ViewManager 的编号一致
public static class ViewType
{
    /// <summary>
    /// PAINT_SCHEME and DECORATIVE_SCHEME both resolve to INFO_VIEW, 3.
    /// </summary>
    public const int HUB = ViewManager.MAIN_VIEW;
    public const int GARAGE = ViewManager.SHOP_VIEW;
    public const int PAINT_SCHEME = ViewManager.INFO_VIEW;
    public const int DECORATIVE_SCHEME = ViewManager.INFO_VIEW;
    public const int ARMORY = ViewManager.MAKE_VIEW;
    public const int COMBAT = ViewManager.BATTTLE_END_VIEW;
    public const int DUNGEON = ViewManager.BATTLE_VIEW;
    public const int GUILD_MAIN = ViewManager.LEGION_VIEW;
}

// 返回键在这些界面上发 OnRequestBack,由界面自己处理返回
public enum ViewStateType
{
    /// <summary>
    /// MAIN and SIGN are both 1, so casting 1 to this enum or printing it cannot tell them apart.
    /// </summary>
    MAIN = ViewManager.MAIN_VIEW,
    SIGN = ViewManager.MAIN_VIEW,
    RED_BUSINESS = ViewManager.VIEW_ARSENAL_INFO,
    PIC_COLLECTION = ViewManager.VIEW_ARSENAL_COAT,
    ARENA = ViewManager.VIEW_COMBAT_SELECT,
    SIGN_IN = ViewManager.LEGION_VIEW,
    ENTRY_1945 = ViewManager.HEGEMONY_VIEW,
    ACTIVITY1945 = ViewManager.HEGEMONY_VIEW,
    OPTION = ViewManager.SETTING_VIEW,
    FULL = ViewManager.SHOP_VIEW_FULLSCREEN,
    BAG = ViewManager.BAG_VIEW,
    RANK_MENU = ViewManager.RANK_VIEW,
    HERO_CHOOSE = ViewManager.RANK_PLAYERINFO,
}

public enum ViewState
{
    LegionApplyView = ViewManager.LEGION_VIEW,
}

public static class UIViewState
{
    public const int Battle = ViewManager.TASK_VIEW;  //开始匹配时切到的界面
}

public enum GameState
{
    Game = ViewManager.MAIN_VIEW,
    Experience = ViewManager.SHOP_VIEW_FULLSCREEN,
    ScoreRank = ViewManager.RANK_VIEW,
    GuildRank = ViewManager.RANK_GUILD_VIEW,
}
