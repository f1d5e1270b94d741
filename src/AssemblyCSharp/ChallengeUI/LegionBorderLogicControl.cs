/*
 * Switches the legion screen between four sub-panels (operator, creator, searcher and guild view).
 * Each panel is created under RootPanel from a pooled prefab the first time it is needed, and
 * after that it is only turned on or off. Visiable picks the guild view when the local player has
 * guild data and the operator view otherwise, and UpdateView lets other code jump straight to a
 * panel. Back presses are routed by the current view: from the operator they return to the main
 * screen, the guild view handles them itself, and the searcher or creator falls back to the
 * operator. Guild search and join responses are passed on to the searcher.
 */
using UnityEngine;
using game_common.net_msg;

public class LegionBorderLogicControl : BaseUIControl
{
    /// <summary>
    /// These sub-panel controllers stay null until SetView first needs them, so any code reading
    /// them must check for null.
    /// </summary>
    LegionOperatorControl mLegionOperator;
    LegionSearcherControl mLegionSearcher;
    LegionCreatorControl mLegionCreator;
    LegionViewControl mLegionViewer;
    [SerializeField]
    GameObject RootPanel;
    /// <summary>
    /// Holds the last view chosen by Visiable, UpdateView or the back handler; OnResponseJoinGuild
    /// and OnRequestBack branch on it.
    /// </summary>
    LegionViewType mViewType;
    LocalGuildInfo mGuildInfo;

    void Awake()
    {
        base.Awake();
        mGuildInfo = LocalGuildInfo.instance;
        // Subscribed here and released in OnDestroy, so the handler is registered for as long as
        // the component exists, even while the panel is hidden.
        Notice.OnRequestBack.Listen(OnRequestBack);
    }

    void OnDestroy()
    {
        Notice.OnRequestBack.Release(OnRequestBack);
    }

    public void Visiable()
    {
        base.Visiable();
        if ( mGuildInfo.LocalGuildData == null)
        {
            mViewType = LegionViewType.OperatorView;
        }
        else
        {
            mViewType = LegionViewType.GuildView;
        }

        SetView(mViewType);
    }

    public void OnResponseSearchGuild(GuildSummary[] guildSummarys)
    {
        // Search results that arrive before the searcher has ever been created are dropped.
        if (mLegionSearcher != null)
        {
            mLegionSearcher.Set(guildSummarys);
        }
    }
    public void OnResponseJoinGuild()
    {
        // Forwarded only while the searcher is the current view; SetView always creates the
        // searcher when it switches to SearcheView, so it is not null here.
        if (mViewType == LegionViewType.SearcheView)
            mLegionSearcher.OnResponseJoinGuild();
    }
    

    public void UnVisiable()
    {
        // The guild viewer is hidden first so it clears its own current sub-view before the border
        // itself closes.
        if (mLegionViewer != null)
        {
            mLegionViewer.UnVisiable();
        }
        base.UnVisiable();
    }

    #region public 接口
    public void UpdateView(LegionViewType type)
    {
        mViewType = type;
        SetView(mViewType);
    }
    #endregion

    #region 响应事件
    void OnRequestBack()
    {
        // Ignores back presses while another screen is active, because the listener stays
        // registered while this panel is hidden.
        if (ViewManager.instance.ViewState != ViewManager.EViewID.Legion)
            return;
        if (mViewType == LegionViewType.OperatorView)
        {
            Notice.OnSwitchToView.Fire((int)ViewManager.EViewID.Main);
        }
        else if (mViewType == LegionViewType.GuildView)
        {
            mLegionViewer.OnRequestBackView();
        }
        else if (mViewType != LegionViewType.NONE)
        {
            mViewType = LegionViewType.OperatorView;
            SetView(mViewType);
        }
    }
    #endregion


    #region 界面显示
    // 设置界面显示
    void SetView(LegionViewType type)
    {
        // Every existing panel is hidden first, so at most one is active afterwards; an unmatched
        // type leaves all of them hidden.
        ResetAllView();
        switch (type)
        {
            case LegionViewType.OperatorView:
                if (mLegionOperator == null)
                {
                    GameObject go1 = NGUITools.AddChild(RootPanel, PrefabPool.instance.GetPrefabByKeyName("CommonUI/LegionOperator"));
                    mLegionOperator = go1.GetComponent<LegionOperatorControl>();
                    // Only the operator panel receives a reference back to this controller.
                    mLegionOperator.Init(this);
                }
                NGUITools.SetActive(mLegionOperator.cacheGameObject, true);
                break;
            case LegionViewType.CreatorView:
                if (mLegionCreator == null)
                {
                    GameObject go2 = NGUITools.AddChild(RootPanel, PrefabPool.instance.GetPrefabByKeyName("CommonUI/LegionCreator"));
                    mLegionCreator = go2.GetComponent<LegionCreatorControl>();
                }
                NGUITools.SetActive(mLegionCreator.cacheGameObject, true);
                // The creator and searcher are reset on every show, not only when created; for the
                // searcher this sends a new recommended-guild request.
                mLegionCreator.Reset();
                break;
            case LegionViewType.SearcheView:
                if (mLegionSearcher == null)
                {
                    GameObject go3 = NGUITools.AddChild(RootPanel, PrefabPool.instance.GetPrefabByKeyName("CommonUI/LegionSearcher"));
                    mLegionSearcher = go3.GetComponent<LegionSearcherControl>();
                }
                NGUITools.SetActive(mLegionSearcher.cacheGameObject, true);
                mLegionSearcher.Reset();
                break;
            case LegionViewType.GuildView:
                if (mLegionViewer == null)
                {
                    GameObject go3 = NGUITools.AddChild(RootPanel, PrefabPool.instance.GetPrefabByKeyName("CommonUI/LegionShower"));
                    mLegionViewer = go3.GetComponent<LegionViewControl>();
                }
                NGUITools.SetActive(mLegionViewer.cacheGameObject, true);
                // Visiable on the guild viewer picks its sub-view and refreshes it from the local
                // guild data.
                mLegionViewer.Visiable();
                break;
            default: break;
        }
    }

    void ResetAllView()
    {
        if (mLegionOperator != null)
            NGUITools.SetActive(mLegionOperator.cacheGameObject, false);
        if (mLegionSearcher != null)
            NGUITools.SetActive(mLegionSearcher.cacheGameObject, false);
        if (mLegionCreator != null)
            NGUITools.SetActive(mLegionCreator.cacheGameObject, false);
        if (mLegionViewer != null)
            NGUITools.SetActive(mLegionViewer.cacheGameObject, false);
    }
    #endregion
}
