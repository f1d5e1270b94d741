/*
 * Drives the bottom button bar, which slides in from below through a child OffsetFadeWindow;
 * hiding fades it out first and does the real hide only when the fade finishes. Every 60 seconds,
 * and on each show, the activity button is tinted white during the activity hours and black
 * otherwise.
 */
using UnityEngine;
using System;

using OzNet.Client;
using game_common.net_msg;

public class SlicedBottomLogicControl : BaseUIControl
{
    OffsetFadeWindow mFadeWindow = null;

    [SerializeField] protected Vector4 Location = Vector4.zero;

    [SerializeField]
    private GameObject ButtonActivity = null;

    
    void Awake()
    {
        base.Awake();

        mFadeWindow = GetComponentInChildren<OffsetFadeWindow>();
        // An OffsetFadeWindow must exist among the children; OnDestroy removes this handler again.
        mFadeWindow.OnFadeFinishCallback += OnFadeFinish;
    }

    void OnDestroy()
    {
        mFadeWindow.OnFadeFinishCallback -= OnFadeFinish;
    }

    void OnScreenChanged()
    {
        Visiable();
    }

    float dTimeStamp;

    void Update()
    {
        dTimeStamp += Time.deltaTime;
        // Subtracting 60 keeps the overshoot, so 60.02 seconds leaves 0.02 toward the next check.
        if (dTimeStamp >= 60)
        {
            dTimeStamp -= 60;
            CheckActivityTime();
        }
        
    }

    void CheckActivityTime()          //每座底栏一分钟检查一次
    {
        bool bCanActivity = false;
        TimeSpan ts = TimerTicker.instance.Now.TimeOfDay;
        // Only the hour of TimerTicker's current time is compared, against both entries of
        // Activity1Time.
        if (ts.Hours == EnrollCommon.Activity1Time[0] || ts.Hours == EnrollCommon.Activity1Time[1])
        {
            bCanActivity = true;
        }

        if (bCanActivity)
        {
            NGUITools.ApplySpriteColor(ButtonActivity, Color.white);
        }
        else
        {
            NGUITools.ApplySpriteColor(ButtonActivity, new Color(0, 0, 0));
        }
    }

    public void Visiable()
    {
        base.Visiable();
        CheckActivityTime();
        if (mFadeWindow != null)
        {
            // Offsets are reset only when no fade is running: z,w is the start and x,y the target,
            // and the content is first parked 400 units below.
            if (mFadeWindow.Phase == BaseFadeWindow.DialogPhase.None)
            {
                mFadeWindow.OffsetTo = new Vector3(Location.x, Location.y);
                mFadeWindow.OffsetFrom = new Vector3(Location.z, Location.w);
                this.mOffset.transform.localPosition = new Vector3(0,-400);
            }
        }
        mFadeWindow.Fade(true, DialogFadeType.FromDown);
    }

    public void UnVisiable()
    {
        // Only a fully shown bar fades out; in any other phase it is hidden at once.
        if (mFadeWindow != null && mFadeWindow.Phase == BaseFadeWindow.DialogPhase.Showing)
            mFadeWindow.Fade(false, DialogFadeType.FromDown);
        else
            base.UnVisiable();
    }

    void OnFadeFinish()
    {
        if (mFadeWindow.Phase == BaseFadeWindow.DialogPhase.None)
        {
            base.UnVisiable();
        }
    }

    /////////////////////////////////////////////////////////////////////////////////////////
    public void OnClickSettingAction()
    {
        Notice.OnSwitchToView.Fire((int)ViewStateType.OPTION); 
    }

    public void OnCkickRankingAction()
    {
        MsgDailySign request = new MsgDailySign();
        request.action = 1;

        OzTcpClient.instance.SendMsg(request);
    }
    public void OnCkickActivity1945Action()
    {
        Notice.OnSwitchToView.Fire((int)ViewStateType.ACTIVITY1945); 
    }

	public void OnClickBagAction()
	{
		MsgUpdateBagInfo msg = new MsgUpdateBagInfo();
		OzTcpClient.instance.SendMsg(msg);
		// The waiting dialog has no practical timeout, and BAG is recorded as the next state
		// instead of switching now.
		Dialog.ShowWaiting("",float.MaxValue);
		ViewManager.instance.ViewNextState = (int)ViewStateType.BAG;
	}

}
