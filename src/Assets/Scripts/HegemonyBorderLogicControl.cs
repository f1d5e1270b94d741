/*
 * Hosts the hegemony activity screen as a thin forwarder. On the first Visiable it instantiates
 * the CommonUI/HegemonyDynamic prefab under mOffset and attaches a HegemonyDynamicLogic component,
 * resolved through AssemblyManager or added by name when that lookup returns null. From then on it
 * calls that component only through reflection, by method name. Server responses for enrollment,
 * matching and rank lists arrive through the public methods here, update the shared
 * EnrollCommon.mAction where relevant, and are passed on while the screen is visible.
 * ViewManager.IsFrom1945View carries one flag across visits so that a return from a player summary
 * reopens on the rank view.
 */
using System;
using UnityEngine;
using game_common.net_msg;
using OzNet.Client;
using System.Reflection;

public class HegemonyBorderLogicControl : BaseUIControl
{
    #region 界面成员

    [SerializeField]
    GameObject RootPanel;

    #endregion

    #region 逻辑界面

    /// <summary>
    /// Logic component attached to the prefab. It stays null until the first Visiable, and the null
    /// checks below use it to tell whether the prefab has been built.
    /// </summary>
    private System.Object mHegemonyControl;
    /// <summary>
    /// Type used for every InvokeMember call. It is reset from the actual component, so it matches
    /// even when the by-name fallback added the component.
    /// </summary>
    private Type mTypeLogic;

    private GameObject mCacheObje;

    private AssemblyManager assemblyMrg;

    private CommonListSummary[] mCommonListSummarys;

    ComfirmWindow mComfirmWindow;

    #endregion

    #region 函数部分

    void Awake()
    {
        base.Awake();

        // 设置不可用
        UnVisiable();

        assemblyMrg = AssemblyManager.Instance;
    }

    public new void Visiable()
    {
        base.Visiable();
        // Builds the prefab and logic only once; later calls reuse them and only rerun the Init or
        // rank branch below.
        if (mHegemonyControl == null)
        {
            GameObject mCacheRes = PrefabPool.instance.GetPrefabByKeyName("CommonUI/HegemonyDynamic");
            mCacheObje = Instantiate(mCacheRes) as GameObject;
            Transform tf = mCacheObje.transform;
            // Parented under mOffset with zero position, no rotation and unit scale, so the
            // instance sits exactly at the offset node.
            tf.parent = mOffset.transform;
            tf.localPosition = Vector3.zero;
            tf.localRotation = Quaternion.identity;
            tf.localScale = Vector3.one;

            string logicName = "HegemonyDynamicLogic";
            mTypeLogic = assemblyMrg.GetClassTypeByName(logicName);

            if (mTypeLogic != null)
            {
                mCacheObje.AddComponent(mTypeLogic);
            }
            else
            {
                mCacheObje.AddComponent(logicName);
            }

            // Looked up by name so that this line works for both AddComponent paths.
            mHegemonyControl = mCacheObje.GetComponent(logicName);
            mTypeLogic = mHegemonyControl.GetType();
        }

        // A pending IsFrom1945View flag is consumed here: it is cleared and the logic opens the
        // rank view directly instead of running Init. The one-element param array holds null, so
        // OnClickRankBorderAction receives go = null.
        if (!ViewManager.instance.IsFrom1945View)
        {
            mTypeLogic.InvokeMember("Init", BindingFlags.Public | BindingFlags.Instance | BindingFlags.InvokeMethod, null, mHegemonyControl, null);
        }
        else
        {
            ViewManager.instance.IsFrom1945View = false;
            object[] param = new object[1];
            mTypeLogic.InvokeMember("OnClickRankBorderAction", BindingFlags.Public | BindingFlags.Instance | BindingFlags.InvokeMethod, null, mHegemonyControl, param);
        }

        // Runs after Init or the rank switch, so the match button reflects EnrollCommon.mAction on
        // every opening.
        UpdateEnrollState();
    }

    public void OnResponseEnterOrNotToMatch(MsgEnterOrNotToMatch response)
    {
        // A confirm window is created only when none is held. Unity reports a destroyed object as
        // null, so a later response can open a fresh window once the previous one is gone.
        if (mComfirmWindow == null)
        {
            GameObject mComfirmOgj = Instantiate(PrefabPool.instance.GetPrefabByKeyName("CommonUI/ComfirmInTime")) as GameObject;
            mComfirmWindow = mComfirmOgj.GetComponent<ComfirmWindow>();
            Dialog.ShowWindow(mComfirmOgj, true, true, DialogFadeType.FromCenter, (DialogState state) =>
            {
                // 参与匹配
                if (state == DialogState.Ok)
                {
                    // Answer 1 accepts the match and answer 2 abandons it. Both branches echo the
                    // server's enrollid and then mark the state UnMatching locally, without
                    // waiting for another response.
                    OzTcpClient.instance.SendMsg(new MsgEnterOrNotToMatch()
                    {
                        enrollid = response.enrollid,
                        playerid = PlayerData.instance.playerInfo.playerid,
                        answer = 1//匹配成功入口,1是自身匹配
                    });

                    EnrollCommon.mAction = EnrollState.UnMatching;
                    UpdateEnrollState();
                }
                // 取消匹配
                else
                {
                    OzTcpClient.instance.SendMsg(new MsgEnterOrNotToMatch()
                    {
                        enrollid = response.enrollid,
                        playerid = PlayerData.instance.playerInfo.playerid,
                        answer = 2//2是遗弃匹配
                    });

                    EnrollCommon.mAction = EnrollState.UnMatching;
                    UpdateEnrollState();
                }
            }, false, true);
            mComfirmWindow.ShowMessage(String.Format(StringUtil.ACTIVITY1_ENTER_TIP, EnrollCommon.ActivityName1, 3), EnrollCommon.ActivityName1, 10);
        }

    }

    /// <summary>
    /// 响应应征到匹配请求
    /// </summary>
    public void OnResponseEnrollToMatch(MsgEnrollToMatch response)
    {
        // State 0 means success; action 1 then means enrolled (InMatching), and any other action
        // value leaves the player UnMatching. A non-zero state always resets to UnMatching and
        // shows MATCH_ERROR.
        if (response.state == 0)
        {
            if (response.action == 1)
            {
                EnrollCommon.mAction = EnrollState.InMatching;
            }
            else
            {
                EnrollCommon.mAction = EnrollState.UnMatching;
            }
        }
        else
        {
            EnrollCommon.mAction = EnrollState.UnMatching;
            Dialog.Alert(StringUtil.MATCH_ERROR, Color.yellow);
        }

        UpdateEnrollState();
    }

    void UpdateEnrollState()
    {
        // Does nothing while hidden. While visible it checks only IsVisiable, so it relies on
        // Visiable having already set mTypeLogic and mHegemonyControl. The request-info button is
        // disabled while matching.
        if (IsVisiable)
        {
            if (EnrollCommon.mAction == EnrollState.InMatching)
            {
                Notice.OnRequestInfoClickable.Fire(false);
            }
            else
            {
                Notice.OnRequestInfoClickable.Fire(true);
            }

            object[] param = new object[] { EnrollCommon.mAction };
            mTypeLogic.InvokeMember("UpdateEnrollState", BindingFlags.Public | BindingFlags.Instance | BindingFlags.InvokeMethod, null, mHegemonyControl, param);
        }
    }

    /// <summary>
    /// 更新玩家自己的排名列表
    /// </summary>
    public void UpdateHegemonyRank(CommonListSummary response)
    {
        if (mHegemonyControl != null && IsVisiable)
        {
            object[] param = new object[] { response };
            mTypeLogic.InvokeMember("UpdateHegemonyRank", BindingFlags.Public | BindingFlags.Instance | BindingFlags.InvokeMethod, null, mHegemonyControl, param);
        }
    }

    /// <summary>
    /// 显示玩家概要信息
    /// </summary>
    public void UpdateHegemonyRank(PlayerSummary response)
    {
        if (mHegemonyControl != null && IsVisiable)
        {
            // Also sets IsFrom1945View, so the next Visiable goes straight to the rank view.
            Notice.OnResponsePlayerSummary.Fire(response);
            ViewManager.instance.IsFrom1945View = true;
        }
    }

    /// <summary>
    /// 更新服务器的排名列表
    /// </summary>
    public void UpdateHegemonyRankList(MsgResponseCommonList response)
    {
        // The list is copied into mCommonListSummarys even while hidden, but it is forwarded only
        // when the logic exists and the screen is visible. The whole array is passed as the single
        // argument.
        mCommonListSummarys = response.list.ToArray();

        object[] param = new object[] { mCommonListSummarys };

        if (mHegemonyControl != null && IsVisiable)
        {
            mTypeLogic.InvokeMember("UpdateHegemonyRankList", BindingFlags.Public | BindingFlags.Instance | BindingFlags.InvokeMethod, null, mHegemonyControl, param);
        }
    }

    #endregion
}
