/*
 * Guild home panel with four serialized sub-views (posts, overview, members and applications)
 * switched by UpdateView, which hides the others and shows the requested one with fresh data from
 * LocalGuildInfo. The overview's member and apply actions open those views, and the guild icon
 * opens the overview. Back presses step from members or applications to the overview, from the
 * overview to posts, and from posts or no view to the main screen. Visiable restores the last
 * sub-view, or posts if there is none, while UnVisiable forgets it so the next show starts at
 * posts. Set fills the header and turns a hint icon on or off.
 */
using UnityEngine;
using game_common.net_msg;

public class LegionViewControl : BaseUIControl
{
    /// <summary>
    /// NONE means no sub-view is shown; the loop in UpdateView relies on POSTS through APLLY being
    /// consecutive values.
    /// </summary>
    enum ViewType
    {
        NONE,
        POSTS,
        OVER,
        MEMBER,
        APLLY,
    }
    [SerializeField]
    LegionPostsview mPostsview;
    [SerializeField]
    LegionOverview mOverview;
    [SerializeField]
    LegionMemberview mMemberview;
    [SerializeField]
    LegionApplyview mApplyview;

    [SerializeField]
    UILableSprite LegionName;
    [SerializeField]
    UILabel LegionLevel;
    [SerializeField]
    LegionNotice NoticeItem;
    [SerializeField]
    UISprite[] LegionIcon;
    [SerializeField]
    GameObject ClickIcon;

    BaseUIControl mCurrentView;
    /// <summary>
    /// Last shown sub-view; it is NONE before the first show and after UnVisiable.
    /// </summary>
    ViewType mCurrentType;

    LocalGuildInfo mGuildInfo;

    GameObject cacheGo = null;
    void Awake()
    {
        mGuildInfo = LocalGuildInfo.instance;
        // These callbacks, registered once here, are the only way into the member and apply views.
        mOverview.SetOnActionViewMember(OnClickMember);
        mOverview.SetOnActionViewApply(OnClickApplay);
    }

    public GameObject cacheGameObject
    {
        get
        {
            if (cacheGo == null)
            {
                cacheGo = gameObject;
            }
            return cacheGo;
        }
    }

    public void OnRequestBackView()
    {
        if (mCurrentType == ViewType.NONE || mCurrentType == ViewType.POSTS)
        {
            Notice.OnSwitchToView.Fire((int)ViewManager.EViewID.Main);
        }
        else if (mCurrentType == ViewType.OVER)
        {
            UpdateView(ViewType.POSTS);
        }
        else
        {
            UpdateView(ViewType.OVER);
        }
    }

    #region public 接口
    public void Visiable()
    {
        base.Visiable();

        // Re-read on every show rather than relying on the copy taken in Awake.
        mGuildInfo = LocalGuildInfo.instance;
        if (mGuildInfo != null && mGuildInfo.LocalGuildData != null)
        {
            if (mCurrentType == ViewType.NONE)
            {
                UpdateView(ViewType.POSTS);
            }
            else
            {
                // Calling UpdateView with the same type shows that sub-view again and reloads its
                // data.
                UpdateView(mCurrentType);
            }
            // The header is filled after the sub-view is shown; both read the same LocalGuildData.
            Set(mGuildInfo.LocalGuildData);
        }
        else
        {
            // Without guild data every sub-view is hidden and the current type becomes NONE.
            UpdateView(ViewType.NONE);
        }
    }

    public void UnVisiable()
    {
        mCurrentType = ViewType.NONE;
        base.UnVisiable();
    }

    void UpdateView(ViewType type)
    {
        // 关闭其他所有面板
        for (int i = (int)ViewType.POSTS; i <= (int)ViewType.APLLY; i++)
        {
            ViewType ek = (ViewType)i;
            // When the requested type equals the current one, nothing is hidden by this loop;
            // otherwise every sub-view except the requested one is hidden.
            if (type == ek || mCurrentType == type)
                continue;
            UnUisiableView(ek);
        }

        // 关闭当前
        if (mCurrentType != ViewType.NONE && type != mCurrentType)
        {
            // Hides the previous sub-view whenever the type changes.
            UnUisiableView(mCurrentType);
        }

        // Requesting NONE only hides views.
        if (type != ViewType.NONE)
        {
            // 显示当前
            VisiableView(type);
        }

        mCurrentType = type;
    }

    void Set(GuildData guildData)
    {
        LegionName.text = guildData.name;
        // For example, rank 3 shows "Lv3".
        LegionLevel.text = "Lv" + guildData.rank;
        NoticeItem.Set(guildData);

        // Only the first icon sprite is set, using the guild flag appended to "Icon/jthz".
        LegionIcon[0].spriteName = "Icon/jthz"+guildData.flag;

        bool firstview = !LocalData.instance.GetDaylyValue("LEGION_ICON_CLICK");
        // The hint icon shows while the stored LEGION_ICON_CLICK value is unset, or while any
        // application is pending; for example, after a click it still shows if 2 applications are
        // waiting.
        if ( firstview || guildData.apply.Count > 0)
        {
            NGUITools.SetActive(ClickIcon, true);
        }
        else
        {
            NGUITools.SetActive(ClickIcon, false);
        }

    }
    #endregion

    #region 多视图代码
    void UnUisiableView(ViewType type)
    {
        BaseUIControl uiControl = GetViewByType(type);
        // The as-casts pick whichever concrete view matches; NONE gives null, and then nothing
        // happens.
        LegionPostsview postView = uiControl as LegionPostsview;
        if (postView != null)
        {
            postView.UnVisiable();
        }
        LegionOverview overView = uiControl as LegionOverview;
        if (overView != null)
        {
            overView.UnVisiable();
        }
        LegionMemberview memberView = uiControl as LegionMemberview;
        if (memberView != null)
        {
            memberView.UnVisiable();
        }
        LegionApplyview applyView = uiControl as LegionApplyview;
        if (applyView != null)
        {
            applyView.UnVisiable();
        }
    }

    void VisiableView(ViewType type)
    {
        BaseUIControl uiControl = GetViewByType(type);
        LegionPostsview postView = uiControl as LegionPostsview;
        if (postView != null)
        {
            // Each view is shown first and then handed the current guild data.
            postView.Visiable();
            postView.Set(mGuildInfo.LocalGuildData);
        }
        LegionOverview overView = uiControl as LegionOverview;
        if (overView != null)
        {
            overView.Visiable();
            overView.Set(mGuildInfo.LocalGuildData);
        }
        LegionMemberview memberView = uiControl as LegionMemberview;
        if (memberView != null)
        {
            memberView.Visiable();
            memberView.Set(mGuildInfo.LocalGuildData);
        }
        LegionApplyview applyView = uiControl as LegionApplyview;
        if (applyView != null)
        {
            applyView.Visiable();
            applyView.Set(mGuildInfo.LocalGuildData);
        }
    }

    BaseUIControl GetViewByType(ViewType type)
    {
        BaseUIControl ui = null;
        // NONE, and any value not listed, maps to null.
        switch (type)
        {
            case ViewType.POSTS:
                ui = mPostsview;
                break;
            case ViewType.OVER:
                ui = mOverview;
                break;
            case ViewType.MEMBER:
                ui = mMemberview;
                break;
            case ViewType.APLLY:
                ui = mApplyview;
                break;
        }
        return ui;
    }
    #endregion

    #region 响应事件
    public void OnClickLegionIcon()
    {
        UpdateView(ViewType.OVER);
        // Stores the click so that Set hides the hint while no applications are pending.
        LocalData.instance.SetDailyValue("LEGION_ICON_CLICK", true);
        NGUITools.SetActive(ClickIcon,false);
    }

    void OnClickMember()
    {
        UpdateView(ViewType.MEMBER);
    }

    void OnClickApplay()
    {
        UpdateView(ViewType.APLLY);
    }
    #endregion
}
