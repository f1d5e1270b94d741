/*
 * Runs the new-player tutorial as a singleton. It sends MsgPlayerGuideStep requests and, on each
 * server reply, stores the step in GuideCommon.iCurrentStep. It then decides from the current view
 * state whether to redirect to a special step, auto-complete the step, or show its configured
 * dialog, tip or modal blocker. Completing a step, through a modal tap, the unlock effect or a
 * Notice, advances iCurrentStep and requests the next step with action 1. Once the local
 * "New_Guide_Player" flag is true, requests are no longer sent and replies are ignored.
 */
using UnityEngine;
using System.Collections;
using game_common.net_msg;
using OzNet.Client;
using ProtoBuf.Net;

public class NewPlayerGuideManager : MonoBehaviour {
    static NewPlayerGuideManager mInstance;

    [SerializeField]
    GameObject mParent;

    [SerializeField]
    GameObject mModal;

    GuideMessageDialog mMessageWindow;

    GuideMessageTip mMessageTipLeft;

    /// <summary>
    /// Uses an existing instance in the scene if there is one. Otherwise it creates a persistent
    /// one, but that one has no serialized mParent or mModal assigned.
    /// </summary>
    public static NewPlayerGuideManager instance {
        get {
            if (mInstance == null) {
                mInstance = NewPlayerGuideManager.FindObjectOfType<NewPlayerGuideManager>();
            }

            if (mInstance == null) {
                GameObject go = new GameObject("_NewPlayerGuideManager");
                DontDestroyOnLoad(go);
                mInstance = go.AddComponent<NewPlayerGuideManager>();
            }
            return mInstance;
        }
    }

    [HideInInspector]
    public Transform ParentTrans;

    bool bContinueStep;

    void Awake() {
        OzTcpClient.instance.AddMessageListener<MsgPlayerGuideStep>(OnResponsePlayerGuideStep);
        Notice.OnResponseGuildStepComplete.Listen(OnResponseGuideStepComplete);
        Notice.OnRequestSpecialStep.Listen(OnShowSpecialGuide);

        if (mParent != null) {
            ParentTrans = mParent.transform;
        }
    }

    void OnEnable() {
        if (mInstance == null) {
            mInstance = this;
        }
    }

    void OnDestroy() {
        ClearGuide(true);
        OzTcpClient.instance.RemoveMessageListener<MsgPlayerGuideStep>(OnResponsePlayerGuideStep);
        Notice.OnResponseGuildStepComplete.Release(OnResponseGuideStepComplete);
        Notice.OnRequestSpecialStep.Release(OnShowSpecialGuide);
        mInstance = null;
    }

    /// <summary>
    /// The guide advances only when the step is not BATLE_TEAM_MSG, is not behind the current step,
    /// and no redirected special step is active. For example, with current step 3, completing 3
    /// makes the current step 4 and sends step 3 with action 1.
    /// </summary>
    void OnResponseGuideStepComplete(int step) {
        bContinueStep = false;
        ClearGuide(true);

        if (step != GuideCommon.BATLE_TEAM_MSG && step >= GuideCommon.iCurrentStep && GuideCommon.iTempStep == 0) {
            GuideCommon.iCurrentStep += 1;
            OnRequestStep(step, 1);
        }

        // After a team-battle step the modal blocker is hidden as well.
        if (step == GuideCommon.BATLE_TEAM_MSG) {
            ClearGuide(false);
        }
    }

    /// <summary>
    /// The modal click handler is detached only while the modal is active. After that, every guide
    /// window is hidden and the modal's visibility is set from the argument.
    /// </summary>
    public void ClearGuide(bool modal = true) {
        if (mModal != null && NGUITools.GetActive(mModal)) {
            UIEventListener.Get(mModal).onClick = null;
        }

        if (mMessageWindow != null) {
            NGUITools.SetActive(mMessageWindow.cacheGameObj, false);
        }

        NGUITools.SetActive(mModal, modal);

        if (mMessageTipLeft != null) {
            NGUITools.SetActive(mMessageTipLeft.cacheGameObj, false);
        }
        if (mMessageTipRight != null) {
            NGUITools.SetActive(mMessageTipRight.cacheGameObj, false);
        }
    }

    public void OnRequestStartStep() {
        Dialog.ShowWaiting(string.Empty, float.MaxValue);
        StartCoroutine(RequestStartStep());
    }

    IEnumerator RequestStartStep() {
        // The short delay gives the UI time to settle, while the waiting dialog covers the screen
        // until the first step's reply.
        yield return new WaitForSeconds(0.1f);    //该处到第1步需要一些时间，遮盖界面等待提示框
        OnRequestStep();
    }

    /// <summary>
    /// By default this sends step 0 with action 0. Completions send the finished step with action
    /// 1.
    /// </summary>
    public void OnRequestStep(int st = 0, int act = 0) {
        bool isShowGuide = LocalData.instance.GetBoolValue("New_Guide_Player");
        if (!isShowGuide) {
            OzTcpClient.instance.SendMsg(new MsgPlayerGuideStep() { step = st, action = act });
        }
    }

    void OnResponsePlayerGuideStep(Msg msg, MsgRouter target) {
        MsgPlayerGuideStep reaMsg = msg as MsgPlayerGuideStep;
        bool isShowGuide = LocalData.instance.GetBoolValue("New_Guide_Player");

        if (isShowGuide) {
            return;
        }

        // A step above MAX_STEP (26) ends the guide for good: the local flag is set, and a daily
        // sign request goes out if the player has not signed today.
        if (reaMsg.step > GuideCommon.MAX_STEP) {
            ClearGuide(false);
            LocalData.instance.SetBoolValue("New_Guide_Player", true);
			bool daylySignidNewPlayer = LocalData.instance.GetDaylyValue("Tank_3D_Dayly_Sign");
			if(!daylySignidNewPlayer) {
				OzTcpClient.instance.SendMsg(new MsgDailySign() { action = 1, });
			}
            return;
        }

        // For a player above level 5, the guide is marked finished locally, but this reply is
        // still handled below.
        if (PlayerData.instance.playerInfo.level > 5) {
            isShowGuide = LocalData.instance.GetBoolValue("New_Guide_Player");
            if (!isShowGuide)  //当玩家祛除过5级后，第一次进入引导及保存成功
			{
                LocalData.instance.SetBoolValue("New_Guide_Player", true);
            }
        }

        GuideCommon.iCurrentStep = reaMsg.step;
        ViewManager uiInstance = ViewManager.instance;

        // In view state 1, these steps are shown directly as special steps.
        if (GuideCommon.iCurrentStep == GuideCommon.PLAYER_NAME_TIP || GuideCommon.iCurrentStep == GuideCommon.PLAYER_NAME_MSG ||
            GuideCommon.iCurrentStep == GuideCommon.STRENGTH_MSG || GuideCommon.iCurrentStep == GuideCommon.STRENGTH_TIP ||
            GuideCommon.iCurrentStep == GuideCommon.TANK_GARAGE_MSG || GuideCommon.iCurrentStep == GuideCommon.SELECT_FIGHT_TIP ||
            GuideCommon.iCurrentStep == GuideCommon.GUIDE_END_MSG) {
            if (uiInstance.ViewState == 1) {
                Notice.OnRequestSpecialStep.Fire(GuideCommon.iCurrentStep);
                return;
            }
        }

        // The redirects below only apply in view state 1, and the first match wins. Steps 4 to 10
        // and 14 to 16 go to STRENGTH_TIP. Steps 12 and 13, and step 25, go to SELECT_FIGHT_TIP.
        // Steps 20 and 21 go to TANK_GARAGE_MSG. Each redirect sets iTempStep, and nothing in this
        // class resets it to 0.
        if (reaMsg.step >= GuideCommon.STRENGTH_TIP && reaMsg.step <= GuideCommon.STRENGTH_SECOND_MSG && uiInstance.ViewState == 1) {
            GuideCommon.iTempStep = GuideCommon.STRENGTH_TIP;
            Notice.OnRequestSpecialStep.Fire(GuideCommon.STRENGTH_TIP);
            return;
        }
        if (reaMsg.step >= (GuideCommon.BATLE_SELECT_TIP) && reaMsg.step <= (GuideCommon.BATLE_TEAM_MSG) && uiInstance.ViewState == 1) {
            GuideCommon.iTempStep = GuideCommon.SELECT_FIGHT_TIP;
            Notice.OnRequestSpecialStep.Fire(GuideCommon.SELECT_FIGHT_TIP);
            return;
        }
        if (reaMsg.step >= (GuideCommon.BATLE_ACCOUNT_MSG) && reaMsg.step <= (GuideCommon.STRENGTH_THREE_MSG) && uiInstance.ViewState == 1) {
            GuideCommon.iTempStep = GuideCommon.STRENGTH_TIP;
            Notice.OnRequestSpecialStep.Fire(GuideCommon.STRENGTH_TIP);
            return;
        }
        if (GuideCommon.iCurrentStep >= GuideCommon.TANK_LOCKBREAK_MSG && GuideCommon.iCurrentStep <= GuideCommon.TANK_BUY_MSG && uiInstance.ViewState == 1) {
            GuideCommon.iTempStep = GuideCommon.TANK_GARAGE_MSG;
            Notice.OnRequestSpecialStep.Fire(GuideCommon.TANK_GARAGE_MSG);
            return;
        }
        if (reaMsg.step == GuideCommon.SELECT_MELLE_MSG && uiInstance.ViewState == 1) {
            GuideCommon.iTempStep = GuideCommon.SELECT_FIGHT_TIP;
            Notice.OnRequestSpecialStep.Fire(GuideCommon.SELECT_FIGHT_TIP);
            return;
        }
        // Steps 17 and 18, and below them 22 and 23, are completed straight away in view state 1,
        // which advances to the next step.
        if (reaMsg.step >= GuideCommon.TANK_UNLOCK_MSG && reaMsg.step <= GuideCommon.RETURN_MAIN_UI && uiInstance.ViewState == 1) {
            Notice.OnResponseGuildStepComplete.Fire(reaMsg.step);
            return;
        }
        if (reaMsg.step == GuideCommon.TANK_BUY_BACK || reaMsg.step == GuideCommon.RETURN_MAIN_UI2) {
            if (uiInstance.ViewState == 1) {
                Notice.OnResponseGuildStepComplete.Fire(reaMsg.step);
                return;
            }
        }

        if (GuideCommon.iCurrentStep == GuideCommon.BATLE_ACCOUNT_MSG && uiInstance.ViewState == 7) {
            Notice.OnRequestSpecialStep.Fire(GuideCommon.iCurrentStep);
            return;
        }

        if (reaMsg.step == GuideCommon.PLAYER_NAME_MSG && uiInstance.ViewState != 1) {
            return;
        }

        // With a config entry, the tank unlock step plays an effect, and a Trigger of 1 shows the
        // step. Otherwise the guide UI is cleared without a modal, except for steps 26, 9 and 16.
        // With no entry, only the daily sign check runs.
        NewPlayerGuideInfo guildeInfo = NewPlayerGuideInfo.ReadConfigItem(GuideCommon.iCurrentStep);
        if (guildeInfo != null) {
            if (reaMsg.step == GuideCommon.TANK_UNLOCK_MSG) {
                GameObject newEffect = Object.Instantiate(PrefabPool.instance.GetPrefabByKeyName("CommonUI/GuideNewTankEffect")) as GameObject;
                ShowEffect(newEffect);
            } else if (guildeInfo.Trigger == 1) {
                OnShowSpecialGuide(reaMsg.step);
            } else if (reaMsg.step != GuideCommon.GUIDE_END_MSG &&
                reaMsg.step != GuideCommon.STRENGTH_FIRST_MSG && reaMsg.step != GuideCommon.STRENGTH_THREE_MSG) {
                ClearGuide(false);
            }
        }
        else {
			bool daylySignid = LocalData.instance.GetDaylyValue("Tank_3D_Dayly_Sign");
			if(!daylySignid) {
				OzTcpClient.instance.SendMsg(new MsgDailySign() { action = 1, });
			}
        }
    }

    /// <summary>
    /// The waiting dialog is capped at 10 seconds. The effect is reset under mParent and removed by
    /// the named coroutine below.
    /// </summary>
    void ShowEffect(GameObject effect) {
        Dialog.ShowWaiting(string.Empty, 10);
        effect.transform.parent = mParent.transform;
        NGUITools.SetActive(effect, true);
        effect.transform.localPosition = Vector3.zero;
        effect.transform.localScale = Vector3.one;
        effect.transform.localRotation = Quaternion.identity;
        StartCoroutine("DestroyEffct", effect);
    }

    /// <summary>
    /// After 2 seconds this closes the wait and completes the unlock step, which advances the guide
    /// through OnResponseGuideStepComplete.
    /// </summary>
    IEnumerator DestroyEffct(GameObject go) {
        yield return new WaitForSeconds(2);
        Dialog.CloseWaiting();
        Notice.OnResponseGuildStepComplete.Fire(GuideCommon.TANK_UNLOCK_MSG);
        Destroy(go);
    }

    /// <summary>
    /// Config Type 1 shows a dialog, 2 the left tip, 3 the right tip, and any other value only the
    /// modal blocker. Each case fires OnResponseGuideStep so that NewPlayerGuideLoginc instances
    /// can lift their objects. A missing config entry does nothing.
    /// </summary>
    void OnShowSpecialGuide(int step) {
        NewPlayerGuideInfo guildeInfo = NewPlayerGuideInfo.ReadConfigItem(step);
        if (guildeInfo != null) {
            if (guildeInfo.Type == 1) {
                ShowDialogInfo(guildeInfo);
                Notice.OnResponseGuideStep.Fire(step);
            } else if (guildeInfo.Type == 2) {
                ShowLeftTipInfo(guildeInfo);
                Notice.OnResponseGuideStep.Fire(step);
            }
            else if (guildeInfo.Type == 3) {
                ShowRightTipInfo(guildeInfo);
                Notice.OnResponseGuideStep.Fire(step);
            }
            else {
                NGUITools.SetActive(mModal, true);
                if (mModal != null && guildeInfo.Click == 1) {
                    UIEventListener.Get(mModal).onClick = OnClickModalTrue;
                }
                Notice.OnResponseGuideStep.Fire(step);
            }
        }
    }

    /// <summary>
    /// The modal shows only when Modal is 1, and a Click of 1 makes a tap on it complete the
    /// current step. The window is instantiated once and reused.
    /// </summary>
    void ShowDialogInfo(NewPlayerGuideInfo guildeInfo) {
        NGUITools.SetActive(mModal, (guildeInfo.Modal == 1));

        if (mModal != null && guildeInfo.Click == 1) {
            UIEventListener.Get(mModal).onClick = OnClickModalTrue;
        }

        if (mMessageWindow == null) {
            GameObject go = NGUITools.AddChild(mParent, PrefabPool.instance.GetPrefabByKeyName("CommonUI/GuideMessageDialog"));
            mMessageWindow = go.GetComponent<GuideMessageDialog>();
        }

        // Position is an "x,y" string of integers, so "120,-80" places the window at (120, -80,
        // 0). int.Parse throws if the text is malformed.
        string[] strPosi = guildeInfo.Position.Split(',');
        mMessageWindow.cacheTrans.localPosition = new Vector3(int.Parse(strPosi[0]), int.Parse(strPosi[1]), 0);
        NGUITools.SetActive(mMessageWindow.cacheGameObj, true);
        mMessageWindow.Set(guildeInfo.Title, guildeInfo.Tip);
    }

    void OnClickModalTrue(GameObject go) {
        Notice.OnResponseGuildStepComplete.Fire(GuideCommon.iCurrentStep);
        bContinueStep = true;
    }

    /// <summary>
    /// Tips always turn on the modal blocker. The tip object is created on first use and then
    /// reused.
    /// </summary>
    void ShowLeftTipInfo(NewPlayerGuideInfo guildeInfo) {
        NGUITools.SetActive(mModal, true);
        if (mMessageTipLeft == null) {
            GameObject go = NGUITools.AddChild(mParent, PrefabPool.instance.GetPrefabByKeyName("CommonUI/GuideMessageTipRight"));
            mMessageTipLeft = go.GetComponent<GuideMessageTip>();
        }

        string[] strPosi = guildeInfo.Position.Split(',');
        mMessageTipLeft.cacheTrans.localPosition = new Vector3(int.Parse(strPosi[0]), int.Parse(strPosi[1]), 0);
        NGUITools.SetActive(mMessageTipLeft.cacheGameObj, true);
        mMessageTipLeft.Set(guildeInfo.Tip);
    }

    /// <summary>
    /// ClearGuide hides this tip along with the others.
    /// </summary>
    GuideMessageTip mMessageTipRight;
    void ShowRightTipInfo(NewPlayerGuideInfo guildeInfo) {
        NGUITools.SetActive(mModal, true);
        if (mMessageTipRight == null) {
            GameObject go = NGUITools.AddChild(mParent, PrefabPool.instance.GetPrefabByKeyName("CommonUI/GuideMessageTipLeft"));
            mMessageTipRight = go.GetComponent<GuideMessageTip>();
        }

        string[] strPosi = guildeInfo.Position.Split(',');
        mMessageTipRight.cacheTrans.localPosition = new Vector3(int.Parse(strPosi[0]), int.Parse(strPosi[1]), 0);
        NGUITools.SetActive(mMessageTipRight.cacheGameObj, true);
        mMessageTipRight.Set(guildeInfo.Tip);
    }
}
