/**********************************************
 * 
 * 军团概况
 * ********************************************/
using UnityEngine;
using game_common.net_msg;
using OzNet.Client;

/// <summary>
/// Shows the guild summary: member count, funds, score, rank and pending applications. It lets the
/// president switch the join mode, with a one-second cooldown between requests shown on a slider.
/// </summary>
public class LegionOverview : BaseUIControl
{
    /// <summary>
    /// 军团人数,包括军团长
    /// </summary>
    [SerializeField]
    private UILabel Member;
    /// <summary>
    /// 军团资金
    /// </summary>
    [SerializeField]
    private UILabel Funds;
    /// <summary>
    /// 军团战斗力
    /// </summary>
    [SerializeField]
    private UILabel Combats;
    /// <summary>
    /// 个人战斗力
    /// </summary>
    [SerializeField]
    private UILabel PersonCombats;
    /// <summary>
    /// 加入审核方式切换，开关Toggle
    /// </summary>
    [SerializeField]
    private UIToggle VerifyWay;
    /// <summary>
    /// 军团排名
    /// </summary>
    [SerializeField]
    private UILabel LegionRank;
    /// <summary>
    /// 冷却进度
    /// </summary>
    [SerializeField]
    private UISlider VerifyCool;
    /// <summary>
    /// 申请提示
    /// </summary>
    [SerializeField]
    private UnityEngine.GameObject ApllyTip;
    [SerializeField]
    private OffsetFadeWindow mFadeWindow;
    /// <summary>
    /// 军团数据
    /// </summary>
    private GuildData mGuildData;
    private EventDelegate.Callback onActionViewMember;
    private EventDelegate.Callback onActionViewApply;
    private UILabel ApplyNum;
    private bool mInCool;

    private void Awake()
    {
        base.Awake();
        mFadeWindow.OnFadeFinishCallback = OnFadeFinish;
        UnVisiable();
        
    }    

    public void SetOnActionViewMember(EventDelegate.Callback callback)
    {
        onActionViewMember = callback;
    }

    public void SetOnActionViewApply(EventDelegate.Callback callback)
    {
        onActionViewApply = callback;
    }

    public void OnClickViewMember()
    {
        if (onActionViewMember != null)
        {
            onActionViewMember();
        }
    }
    public void OnClickViewApply()
    {
        if (onActionViewApply != null)
        {
            onActionViewApply();
        }
    }

    public void Set(GuildData guildData)
    {
        mGuildData = guildData;
        if (mGuildData != null)
        {
            int maxSize = LocalGuildInfo.instance.LegionConfig.MaxPlayerNum;
           
            // Shows the count over the configured maximum, for example "12/30".
            Member.text = guildData.member.Count + "/" + maxSize;
            Funds.text = guildData.money.ToString();
            Combats.text = guildData.score.ToString();
            PersonCombats.text = LocalGuildInfo.instance.SelfInGuile == null ?"0" : LocalGuildInfo.instance.SelfInGuile.score.ToString();
            // The toggle is on when free_join is 1.
            VerifyWay.value = guildData.free_join == 1;

            LegionRank.text = guildData.cur_season_rank.ToString();

            // Stops any running cooldown tween before the slider and mInCool are reset below.
            iTween.Stop(base.gameObject);
            if (mGuildData.president == PlayerData.instance.playerId)
            {
                // Only the president sees the cooldown slider, starting empty with no cooldown
                // active.
                NGUITools.SetActive(VerifyCool.gameObject, true);
                VerifyCool.value = 0;
                mInCool = false;
            }
            else
            {
                VerifyCool.value = 1;
                NGUITools.SetActive(VerifyCool.gameObject, false);
            }


            // The count label is looked up under ApllyTip once and then reused.
            if (ApplyNum == null)
            {
                ApplyNum = ApllyTip.GetComponentInChildren<UILabel>();
            }

            int ApllyCount = mGuildData.apply.Count;
            if (ApllyCount > 0 && ApplyNum != null)
            {
                NGUITools.SetActive(ApllyTip, true);
                ApplyNum.text = ApllyCount.ToString();
            }
            else
            {
                NGUITools.SetActive(ApllyTip, false);
            }
        }
    }

    public void OnClickChangedVerify()
    {
        if (mGuildData != null)
        {
            bool curVerify = mGuildData.free_join == 1;
            // Toggle off with free_join 0 writes 1, and toggle on with free_join 1 writes 0. Other
            // combinations leave it unchanged.
            if (!VerifyWay.value && !curVerify)
            {
                mGuildData.free_join = 1;
            }
            if (VerifyWay.value && curVerify)
            {
                mGuildData.free_join = 0;
            }

            // The field is changed before this check, so during the cooldown mGuildData is updated
            // locally but no request is sent.
            if (mInCool)
            {
                return;
            }

            OzTcpClient.instance.SendMsg(new MsgRequestSetGuild() { guild = mGuildData});
            RunVerifyCool(1);
            Dialog.ShowWaiting(string.Empty, 10);
        }
    }

    private void RunVerifyCool(float dTime)
    {
        mInCool = true;
        // Tweens a value from 1 to 0 linearly over dTime seconds. OnCoolUpdate and OnValueComplete
        // are found by name on this object, so renaming them breaks the cooldown.
        iTween.ValueTo(base.gameObject, iTween.Hash(
            "from", 1f,
            "time", dTime,
            "to", 0,
            "onupdate", "OnCoolUpdate",
            "onupdatetarget", base.gameObject,
            "easetype", iTween.EaseType.linear,
            "oncomplete", "OnValueComplete",
            "oncompletetarget", base.gameObject
            )
            );
    }

    private void OnCoolUpdate(float value)
    {
        VerifyCool.value = value;
    }

    private void OnValueComplete()
    {
        VerifyCool.value = 0;
        // Clearing the flag ends the cooldown and lets the next toggle send again.
        mInCool = false;
    }

    private void OnFadeFinish()
    {
        // Completes the hide only after the fade-out has reached the Hidden phase.
        if (mFadeWindow.Phase == BaseFadeWindow.DialogPhase.Hidden)
        {
            base.UnVisiable();
        }
    } 
  


    public void Visiable()
    {
        base.Visiable();
        if (!IsVisiable)
        {
            mFadeWindow.Fade(true, DialogFadeType.FromRight);
        }
    }

    public void UnVisiable()
    {
        // While the panel is showing, hiding starts a fade to the right, and OnFadeFinish finishes
        // it.
        if (mFadeWindow != null && mFadeWindow.Phase == BaseFadeWindow.DialogPhase.Showing)
        {
            mFadeWindow.Fade(false, DialogFadeType.FromRight);
        }
        else
        {
            base.UnVisiable();
        }


    }
}
