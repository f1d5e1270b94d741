/***************************************************
 * 公会成员体
 * **************************************************/
using UnityEngine;
using System;
using game_common.net_msg;
using OzNet.Client;

/// <summary>
/// One row of the guild member list. Clicking a row slides it left by the width of FuncTable to
/// reveal appoint or kick/leave buttons, and clicking it again slides it back. The buttons offered
/// depend on whether the row is the local player, whether the local player is the president (level
/// 100) or a deputy (level 99), and which deputy slots in LocalGuildInfo are filled.
/// </summary>
public class LegionMemberItem : GridItem
{

    [SerializeField]
    private DragHandlerProxy mDragProxy;
    [SerializeField]
    private UIButton ButtonAppoint;
    [SerializeField]
    private UIButton ButtonDropout;
    /// <summary>
    /// VIP等级
    /// </summary>
    [SerializeField]
    private UISprite VIPLevel;
    /// <summary>
    /// 成员名称
    /// </summary>
    [SerializeField]
    private UILabel Name;
    /// <summary>
    /// 成员等级
    /// </summary>
    [SerializeField]
    private UISprite Levle;
    /// <summary>
    /// 成员职位
    /// </summary>
    [SerializeField]
    private UISprite Posts;
    /// <summary>
    /// 战斗力
    /// </summary>
    [SerializeField]
    private UILabel Combat;
    /// <summary>
    /// 个人贡献数值
    /// </summary>
    [SerializeField]
    private UILabel Contribute;
    /// <summary>
    /// 在线状态
    /// </summary>
    [SerializeField]
    private UILabel LineState;
    /// <summary>
    /// 功能按钮的table，
    /// </summary>
    [SerializeField]
    private UITable FuncTable;
    /// <summary>
    /// 分割线
    /// </summary>
    [SerializeField]
    private UISprite LineSprite;    
    /// <summary>
    /// 被选中状态
    /// </summary>
    [SerializeField]
    private UnityEngine.GameObject Selected;
    /// <summary>
    /// 任命或取消该成员的副团长
    /// </summary>
    [SerializeField]
    private UILabel AppointContent;
    /// <summary>
    /// 用于显示踢成员的文本域
    /// </summary>
    [SerializeField]
    private UILabel DropoutContent;
    /// <summary>
    /// 取消选中状态
    /// </summary>
    [SerializeField]
    private UnityEngine.GameObject UnSelected;

    /// <summary>
    /// 成员体数据
    /// </summary>
    private GuildMember mMember;
    /// <summary>
    /// 如果是本人，拖拽后功能键是否可见状态
    /// </summary>
    private bool IsShowed;
    /// <summary>
    /// 军团数据
    /// </summary>
    private LocalGuildInfo mGuildInfo;
    /// <summary>
    /// 拖拽最大值
    /// </summary>
    private float mTweenSize;
    /// <summary>
    /// 是否可以拖拽
    /// </summary>
    private bool mDrag = true;

    /// <summary>
    /// 其他成员拖拽回调
    /// </summary>
    public OnLegionMemberDragEable OnDragEableCallback;

    /// <summary>
    /// Raised with drag false when this row slides open, so the parent list can close and lock the
    /// other rows.
    /// </summary>
    public delegate void OnLegionMemberDragEable(bool drag, LegionMemberItem item);

    private void Awake()
    {
        mGuildInfo = LocalGuildInfo.instance;
        // Click handlers are wired only when both buttons are assigned.
        if (ButtonAppoint != null && ButtonDropout != null)
        {
            ButtonAppoint.onClick.Add(new EventDelegate(OnClickAppoint));
            ButtonDropout.onClick.Add(new EventDelegate(OnClickDropout));
        }

    }

    private void OnClickAppoint()
    {
        if (mMember != null)
        {
            // Pressing the button on a member who already holds either deputy slot sends
            // guild_level 0, which removes them. It edits mMember in place before sending.
            if (LocalGuildInfo.instance.Deputy1 != null && mMember.playerid == LocalGuildInfo.instance.Deputy1.playerid)
            {
                mMember.guild_level = 0;
                OzTcpClient.instance.SendMsg(new MsgRequestSetGuildMember() { member = mMember });
                Dialog.ShowWaiting(string.Empty, 10);
            }
            else if (LocalGuildInfo.instance.Deputy2 != null && mMember.playerid == LocalGuildInfo.instance.Deputy2.playerid)
            {
                mMember.guild_level = 0;
                OzTcpClient.instance.SendMsg(new MsgRequestSetGuildMember() { member = mMember });
                Dialog.ShowWaiting(string.Empty, 10);
            }
            else if (LocalGuildInfo.instance.Deputy1 == null || LocalGuildInfo.instance.Deputy2 == null)
            {
                mMember.guild_level = 99;
                OzTcpClient.instance.SendMsg(new MsgRequestSetGuildMember() { member = mMember });
                Dialog.ShowWaiting(string.Empty, 10);
            }            
        }
    }

    private void OnClickDropout()
    {
        if (mMember != null)
        {
            Dialog.ShowWaiting(string.Empty, 10);
            // On the player's own row the button leaves the guild. On any other row it sends the
            // member with kick set to 1.
            if (mMember.playerid == PlayerData.instance.playerId)
            {
                OzTcpClient.instance.SendMsg(new MsgRequestCancelGuild());
            }
            else
            {
                OzTcpClient.instance.SendMsg(new MsgRequestSetGuildMember() { member = mMember, kick = 1 });
            }
        }
    }

    public override void SetData(object data)
    {

        var memberView = data as GuildMember;
        mGuildInfo = LocalGuildInfo.instance;
        // ClearData runs while mMember still holds the previous member, so a row that showed the
        // local player has its slide offset reset before new data is bound.
        ClearData();
        mMember = memberView;

        if (memberView != null)
        {
            mDragProxy.OnTooltipHandlerCallback = OnToolTip;
            //个人信息栏
            if (memberView.playerid == PlayerData.instance.playerId)
            {
                NGUITools.SetActive(ButtonAppoint.gameObject, false);
                NGUITools.SetActive(ButtonDropout.gameObject, true);
                DropoutContent.text = StringUtil.DROP_OUT_SELF;
                mDragProxy.OnClickHandlerCallback = OnDrag;
            }
            else if (mGuildInfo.LocalGuildData.president == PlayerData.instance.playerId)
            {
                //如果自己是军长
                //如果玩家是副军长
                if (LocalGuildInfo.instance.Deputy1 != null && LocalGuildInfo.instance.Deputy1.playerid == memberView.playerid)
                {
                    NGUITools.SetActive(ButtonAppoint.gameObject, true);
                    AppointContent.text = StringUtil.DROPOUT_DEPUTY;
                }
                else if (LocalGuildInfo.instance.Deputy2 != null && LocalGuildInfo.instance.Deputy2.playerid == memberView.playerid)
                {
                    NGUITools.SetActive(ButtonAppoint.gameObject, true);
                    AppointContent.text = StringUtil.DROPOUT_DEPUTY;
                }
                else if (LocalGuildInfo.instance.Deputy1 == null || LocalGuildInfo.instance.Deputy2 == null)
                {
                    NGUITools.SetActive(ButtonAppoint.gameObject, true);
                    AppointContent.text = StringUtil.APPOINT_DEPUTY;
                }
                else
                {
                    NGUITools.SetActive(ButtonAppoint.gameObject, false);
                }
                NGUITools.SetActive(ButtonDropout.gameObject, true);
                DropoutContent.text = StringUtil.DROP_OUT_OTHER;

                mDragProxy.OnClickHandlerCallback = OnDrag;
            }
            else
            {
                NGUITools.SetActive(ButtonAppoint.gameObject, false);
                // A non-president can slide other rows open only when their own guild_level is 99,
                // and then only the kick button is shown.
                if (LocalGuildInfo.instance.SelfInGuile != null && LocalGuildInfo.instance.SelfInGuile.guild_level == 99)
                {
                    NGUITools.SetActive(ButtonDropout.gameObject, true);
                    DropoutContent.text = StringUtil.DROP_OUT_OTHER;

                    mDragProxy.OnClickHandlerCallback = OnDrag;
                }
                else 
                {
                    NGUITools.SetActive(ButtonDropout.gameObject, false);
                }
                
            }

            FuncTable.Reposition();
            Name.text = memberView.name;
            // The level is zero-padded to three digits, so level 7 gives "Level/dj007".
            Levle.spriteName = string.Format("Level/dj{0:000}",memberView.level);
            Combat.text = memberView.fighting_capacity.ToString();
            Contribute.text = memberView.contribution.ToString();

            // offline_time is taken as seconds since 1970 and converted to local time, while a
            // value of 0 marks the member as online.
            DateTime SystemTime = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
            if (memberView.offline_time > 0)
            {
                SystemTime = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1)).
                    AddSeconds(memberView.offline_time);
                TimeSpan time_span = DateTime.Now - SystemTime;

                // Only the largest non-zero unit is shown. For example, 1 day 3 hours shows the
                // day text with 1, and 90 minutes shows the hour text with 1.
                if (time_span.Days > 0)
                {
                    LineState.text = string.Format(StringUtil.TIME_BETWEEN_DAY, time_span.Days) + StringUtil.TIME_BETWEE_SUFIX;
                }
                else if (time_span.Hours > 0)
                {
                    LineState.text = string.Format(StringUtil.TIME_BETWEEN_HOUR, time_span.Hours) + StringUtil.TIME_BETWEE_SUFIX;
                }
                else if (time_span.Minutes > 0)
                {
                    LineState.text = string.Format(StringUtil.TIME_BETWEEN_MINUTE, time_span.Minutes) + StringUtil.TIME_BETWEE_SUFIX;
                }
                else if (time_span.Seconds > 0)
                {
                    LineState.text = string.Format(StringUtil.TIME_BETWEEN_SECOND, time_span.Seconds) + StringUtil.TIME_BETWEE_SUFIX;
                }
                else
                {
                    LineState.text = "--";
                }
            }
            else
            {
                LineState.text = StringUtil.ONLINE;
            }

            // The border sprite is changed only on other members' rows: MemberBorder2 when
            // offline, MemberBorder3 when online.
            if (memberView.playerid != PlayerData.instance.playerId)
            {

                if (memberView.offline_time > 0)
                {
                    LineSprite.spriteName = "UI/MemberBorder2";
                }
                else
                {
                    LineSprite.spriteName = "UI/MemberBorder3";
                }
            }
            // The post icon name is taken straight from guild_level, so level 99 uses "UI/Post99".
            Posts.spriteName = "UI/Post" + memberView.guild_level;
            Posts.MakePixelPerfect();
        }
    }
    public override void ClearData()
    {
        // Only the own row has its position reset here. Other rows are closed through
        // SetDragEnable.
        if (mMember != null && mMember.playerid == PlayerData.instance.playerId)
        {
            cacheTransform.localPosition = Vector3.zero;
        }

        mDrag = true;
        mMember = null;
        NGUITools.SetActive(Selected, false);
        
        IsShowed = false;
    }
    private void SetColor(Color color)
    {
        // Applies the colour to every UILabel under this row, including the button texts.
        foreach (var item in cacheTransform.GetComponentsInChildren<UILabel>())
        {
            item.color = color;
        }
    }
    /// <summary>
    /// 是否可拖拽
    /// </summary>
    /// <param name="drag">ture：可拖拽 false：不可拖拽</param>
    public void SetDragEnable(bool drag)
    {
        // Whichever value is passed, an open row is slid back through OnDrag and marked closed.
        // Only a true value writes mDrag.
        if (drag)
        {
            mDrag = drag;
            if (IsShowed)
            {
                OnDrag();
                IsShowed = false;
            }
        }
        else 
        {
            if (IsShowed)
            {
                //恢复到正常状态
                OnDrag();
                IsShowed = false;
            }
        }
    }

    private void OnToolTip(bool show)
    {
        if (show && mMember != null)
        {
            string vTitle = string.Empty;

            // Maps guild_level to a title: 100 is the head, 99 a deputy, 2 elite, and any other
            // level is common.
            if (mMember.guild_level == 100)
            {
                vTitle = StringUtil.LEGION_HEAD_TITLE;
            }
            else if (mMember.guild_level == 99)
            {
                vTitle = StringUtil.LEGION_DEPUTY_TITLE;
            }
            else if (mMember.guild_level == 2)
            {
                vTitle = StringUtil.LEGION_ELITE_TITLE;
            }
            else
            {
                vTitle = StringUtil.LEGION_COMMON_TITLE;
            }

            UITooltip.ShowText(vTitle);
        }
        else
        {
            // Passing null to UITooltip.ShowText hides the tooltip. This also happens when the row
            // has no member.
            UITooltip.ShowText(null);
        }
    }

    private void OnDrag()
    {
        // On another member's row, a local player whose level is neither 99 nor 100 cannot slide
        // the row open.
        if (
            mMember != null && 
            mMember.playerid != PlayerData.instance.playerInfo.playerid && 
            LocalGuildInfo.instance.SelfInGuile != null 
            && LocalGuildInfo.instance.SelfInGuile.guild_level != 99
            && LocalGuildInfo.instance.SelfInGuile.guild_level != 100)
        
        {
            return;
        }
        if (mDrag && cacheGameObject != null && cacheTransform != null)
        {
            CaculateTableSize();

            // Tween time scales with the distance at 610 units per second, so the default width of
            // 305 takes 0.5 seconds.
            float duration = (1 / 610.0f) * mTweenSize;

            bool onHide = false;
            if (!IsShowed)
            {
                // A resting row at x 0 is far from mTweenSize, so it opens by tweening to
                // -mTweenSize.
                if (Mathf.Abs(cacheTransform.localPosition.x - mTweenSize) > 10)
                {
                    IsShowed = true;
                    onHide = true;
                    TweenPosition.Begin(cacheGameObject, duration, new Vector3(-mTweenSize, cacheTransform.localPosition.y, 0));
                    if (OnDragEableCallback != null)
                    {
                        OnDragEableCallback(false, this);
                    }
                    NGUITools.SetActive(Selected, true);
                    // Returning here keeps the close branch below from running in the same call,
                    // right after IsShowed was set.
                    return;
                }
            }

            if (IsShowed)
            {
                // The row closes only once it sits within 10 units of -mTweenSize. A click while
                // it is still tweening open does nothing.
                if (Mathf.Abs(cacheTransform.localPosition.x + mTweenSize) < 10)
                {
                    IsShowed = false;
                    onHide = true;
                    TweenPosition.Begin(cacheGameObject, duration, new Vector3(0, cacheTransform.localPosition.y, 0));
                    NGUITools.SetActive(Selected, false);
                }
            }
        }
    }

    private void CaculateTableSize()
    {
        // The slide distance is the current width of the visible function buttons measured in
        // FuncTable's own space.
        Bounds bounds2 = NGUIMath.CalculateRelativeWidgetBounds(FuncTable.transform, false);

        mTweenSize = bounds2.size.x;
        // When the measured width is 0, a fixed 305 is used instead.
        mTweenSize = mTweenSize == 0 ? 305 : mTweenSize;
    }
}
