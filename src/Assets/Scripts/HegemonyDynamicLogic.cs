/*
 * Drives the hegemony activity screen, made of a match panel and a rank panel that slide in and
 * out through short generated animations. The dynamic_ fields are never assigned in this class and
 * must already be bound when Init or Start runs. Init lays out the match view, builds the colored
 * list of allowed tanks, requests the top three and the player's own entry, and attaches a
 * HegemonyRankItemDynamic to the self-rank slot. HegemonyBorderLogicControl then feeds server
 * responses back in through reflection to UpdateEnrollState, UpdateHegemonyRank and
 * UpdateHegemonyRankList. Button clicks and the back notice send enroll or cancel requests, and
 * enrollment state is shared with the rest of the game through EnrollCommon.mAction.
 */
using System;
using UnityEngine;
using game_common.net_msg;
using OzNet.Client;
using System.Reflection;

public class HegemonyDynamicLogic : DynamicComponent
{

    /// <summary>
    /// 界面逻辑类型
    /// </summary>
    enum HegemonyView : int
    {
        /// <summary>
        /// None is only the starting phase. UpdateView lays out the rank view for any value other
        /// than MatchView that differs from the current phase.
        /// </summary>
        None = 0,

        MatchView = 1,

        RankView = 2
    }

    #region 界面动态组件对象

    // 标题栏
    private UISprite dynamic_Title;

    // 排名条件
    private UILabel dynamic_Condition;

    // 排名玩家记录
    private UILabel[] dynamic_RankPlayer;

    // 排名奖励道具
    private GameObject[] dynamic_AwardItem;

    // 排名边框
    private GameObject dynamic_RankBorder;

    // 排行界面
    private GameObject dynamic_RankPanel;

    // 匹配界面
    private GameObject dynamic_MatchPanel;

    // 匹配界面按钮
    private GameObject dynamic_MatchButton;

    // 排名列表
    private CustomGrid dynamic_RankGrid;

    // 自己的排名名次
    private GameObject dynamic_SelfRankItem;

    // 匹配状态标签
    private GameObject dynamic_MatchState;

    // 匹配标题
    GameObject dynamic_SlicedMatch;

    // 排名标题
    GameObject dynamic_SlicedRank;

    GameObject dynamic_SlicedTitle;

    #endregion

    #region 界面逻辑对象

    /// <summary>
    /// 界面逻辑类型
    /// </summary>
    HegemonyView mViewPhase = HegemonyView.None;

    /// <summary>
    /// 奖励
    /// </summary>
    BetterList<System.Object> mBagItems = null;

    /// <summary>
    /// Type of the award cell logic. InitCellItem sets it and UpdateCellItem uses it; it stays null
    /// until InitCellItem runs.
    /// </summary>
    System.Type mTypeCellLogic = null;

    /// <summary>
    /// Type of the self-rank logic, reset from the instance so that it is correct whichever
    /// AddComponent path was used.
    /// </summary>
    System.Type mTypeRankItem = null;

    /// <summary>
    /// Self-rank logic component; UpdateHegemonyRank does nothing while it is null.
    /// </summary>
    System.Object mSelfRankControl = null;

    /// <summary>
    /// Lazily fetched caches: mMatchText is the first UILabel under the match button, and
    /// mTitleAnchor is the UIAnchor on the sliced title.
    /// </summary>
    UILabel mMatchText;

    UIAnchor mTitleAnchor;

    #endregion

    /// <summary>
    /// 初始化对象
    /// </summary>
    public void Init()
    {
        // Layout and requests run only when both panels are bound; the self-rank setup below runs
        // independently of this check.
        if (dynamic_MatchPanel != null && dynamic_RankPanel != null)
        {
            // Panels are placed directly first because UpdateView skips the animation when the
            // phase is already MatchView, as it is on any Init after Start.
            dynamic_RankPanel.transform.localPosition = new Vector3(-1136, 0);
            dynamic_MatchPanel.transform.localPosition = Vector3.zero;

            // 初始化视图状态
            UpdateView(HegemonyView.MatchView);

            UpdateEnrollState(EnrollCommon.mAction);

            string condition = string.Empty;
            int CurTankType = PlayerData.instance.playerInfo.curtanktype;
            int len = EnrollCommon.Activity1TankType.Length;
            string TankName = string.Empty;
            string format = "{0}{1}";
            // Builds one color-tagged entry per allowed tank type, with the current tank
            // highlighted and commas between entries. Example: types {A, B} with current tank B
            // give "[D2D2D2]nameA,[-][E8AA49]nameB[-]", with the comma inside the color tag. An
            // empty type list leaves the condition empty.
            for (int i = 0; i < len; i++)
            {
                format = "[D2D2D2]{0}{1}[-]";
                int id = EnrollCommon.Activity1TankType[i];
                TankName = BlueprintTankBaseInfo.ReadConfigItem(id).Name;
                if (CurTankType == id)
                { 
                    format = "[E8AA49]{0}{1}[-]";
                }

                if (i < len - 1)
                {
                    condition += string.Format(format, TankName, ",");
                }
                else
                {
                    condition += string.Format(format, TankName, string.Empty);
                }
            }
            dynamic_Condition.text = condition;

            // Sent on every Init, so each opening refreshes the top three and the player's own
            // entry.
            OnRequestTopList();
        }

        // The self-rank logic is attached only once; later Init calls reuse the existing
        // component.
        if (dynamic_SelfRankItem != null && mSelfRankControl == null)
        {
            string logicName = "HegemonyRankItemDynamic";
            mTypeRankItem = AssemblyManager.Instance.GetClassTypeByName(logicName);

            if (mTypeRankItem != null)
            {
                dynamic_SelfRankItem.AddComponent(mTypeRankItem);
            }
            else
            {
                dynamic_SelfRankItem.AddComponent(logicName);
            }
            mSelfRankControl = dynamic_SelfRankItem.GetComponent(logicName);
            mTypeRankItem = mSelfRankControl.GetType();
        }
    }

    void InitCellItem()
    {        
        // Adds one BagItemLogic to each award object and collects the components in the same order
        // as dynamic_AwardItem. If AssemblyManager has no such type, Type.GetType resolves it by
        // name for the GetComponent and later InvokeMember calls. Must run before UpdateCellItem.
        mBagItems = new BetterList<object>();
        for (int i = 0; i < dynamic_AwardItem.Length; i++)
        {
            GameObject mCellItem = dynamic_AwardItem[i];
            string logicName = "BagItemLogic";
            Type typeLog = AssemblyManager.Instance.GetClassTypeByName(logicName);
            if(typeLog != null)
            {
                mCellItem.AddComponent(typeLog);
            }
            else
            {
                typeLog = System.Type.GetType(logicName);
                mCellItem.AddComponent(logicName);
            }
            mTypeCellLogic = typeLog;
            mBagItems.Add(mCellItem.GetComponent(typeLog));
        }
    }

    void UpdateCellItem()
    {
        // Builds one entry per award slot with consecutive item ids starting at 5 and quantity 1;
        // three slots give ids 5, 6 and 7.
        BetterList<BagData> infos = new BetterList<BagData>();
        int count = dynamic_AwardItem.Length;
        for (int i = 0; i < count; i++)
        {
            infos.Add(new BagData() { itemid = 5 + i, num = 1 });
        }
        for (int i = 0; i < count; i++)
        {
            object mCellControl = mBagItems[i];
            object[] param = new object[1];
            if (i < count)
            {
                param = new object[] { infos[i] };
            }
            // Each cell gets its BagData through the reflected Set method. mBagItems must hold at
            // least as many entries as dynamic_AwardItem.
            mTypeCellLogic.InvokeMember("Set", BindingFlags.Public | BindingFlags.Instance | BindingFlags.InvokeMethod, null, mCellControl, param);
        }
    }

    public void UpdateEnrollState(EnrollState state)
    {
        // The label and indicator follow the shared EnrollCommon.mAction. UnMatching shows the
        // MATCH text and hides the matching indicator; any other state shows UNMATCH and shows the
        // indicator.
        if (mMatchText == null)
        {
            mMatchText = dynamic_MatchButton.GetComponentInChildren<UILabel>();
        }

        // 未匹配中
        if (EnrollCommon.mAction == EnrollState.UnMatching)
        {
            mMatchText.text = StringUtil.MATCH;
            NGUITools.SetActive(dynamic_MatchState, false);
        }
        // 匹配中
        else
        {
            mMatchText.text = StringUtil.UNMATCH;
            NGUITools.SetActive(dynamic_MatchState, true);
        }
    }

    /// <summary>
    /// 更新玩家自己的排名列表
    /// </summary>
    public void UpdateHegemonyRank(CommonListSummary data)
    {
        if (mSelfRankControl != null)
        {
            object[] param = new object[] { data };
            mTypeRankItem.InvokeMember("Set", BindingFlags.Public | BindingFlags.Instance | BindingFlags.InvokeMethod, null, mSelfRankControl, param);
        }
    }

    /// <summary>
    /// 更新服务器的排名列表
    /// </summary>
    public void UpdateHegemonyRankList(CommonListSummary[] mCommonListSummarys)
    {
        // Fills the fixed name labels from the front of the list and puts every entry into the
        // grid. Example: three labels and a list of one put the first name in label 0 and
        // LEGION_EMPTY in labels 1 and 2. A list of 100 fills all three labels and adds 100 grid
        // items.
        int count = dynamic_RankPlayer.Length;
        int lenList = mCommonListSummarys.Length;
        CommonListSummary mSummary = null;
        for (int i = 0; i < count; i++)
        {
            if (i < lenList)
            {
                mSummary = mCommonListSummarys[i];
                dynamic_RankPlayer[i].text = mSummary.name;
            }
            else
            {
                dynamic_RankPlayer[i].text = StringUtil.LEGION_EMPTY;
            }
        }

        // The grid is cleared and rebuilt in full, and Validate runs once after all items are
        // added.
        dynamic_RankGrid.ClearItem();
        for (int i = 0; i < lenList; i++)
        {
            dynamic_RankGrid.AddItem(mCommonListSummarys[i]);
        }
        dynamic_RankGrid.Validate();
    }

    private void OnRequestTopList()
    {
        // A waiting dialog opens before the two requests; the replies come back through
        // HegemonyBorderLogicControl.
        Dialog.ShowWaiting(string.Empty, 10);

        // 请求排行榜
        OzTcpClient.instance.SendMsg(new MsgRequestCommonList()
        {
            common_list_name = EnrollCommon.ActivityName1,
            list_count = 3
        });

        // The player's own entry is requested by playerid, separately from the top-three list.
        OzTcpClient.instance.SendMsg(new MsgRequestCommonListSummary()
        { 
            common_list_name = EnrollCommon.ActivityName1,
            playerid = PlayerData.instance.playerInfo.playerid
        });
    }

    /// <summary>
    /// Start calls UpdateView(MatchView) again. After Init this only records the phase, because
    /// UpdateView animates only on a change.
    /// </summary>
    void Start()
    {
        // 监听排名边框
        UIEventListener.Get(dynamic_RankBorder).onClick = OnClickRankBorderAction;

        // 监听开始匹配按钮
        UIEventListener.Get(dynamic_MatchButton).onClick = OnClickMatchButtonAction;

        // 监听返回按钮
        Notice.OnRequestBack.Listen(OnRequestBackAction);

        // 初始化视图状态
        UpdateView(HegemonyView.MatchView);
    }

    /// <summary>
    /// Clears both click handlers and releases the back listener so that no callback reaches this
    /// component after it is destroyed.
    /// </summary>
    void OnDestroy()
    {
        UIEventListener.Get(dynamic_RankBorder).onClick = null;
        UIEventListener.Get(dynamic_MatchButton).onClick = null;
        Notice.OnRequestBack.Release(OnRequestBackAction);
    }

    /// <summary>
    /// 边框切换
    /// </summary>
    public void OnClickRankBorderAction(GameObject go = null)
    {
        // Switches to the rank view first, then requests up to 100 entries, which
        // UpdateHegemonyRankList puts into the grid. The parameter defaults to null, so a
        // reflective call with a null argument works.
        UpdateView(HegemonyView.RankView);

        Dialog.ShowWaiting(string.Empty, 10);

        OzTcpClient.instance.SendMsg(new MsgRequestCommonList()
        {
            common_list_name = EnrollCommon.ActivityName1,
            list_count = 100
        });
    }

    /// <summary>
    /// 点击匹配事件
    /// </summary>
    void OnClickMatchButtonAction(GameObject go)
    {
        // Nothing is sent unless IsEnoughEnergy(3) passes and the current tank type appears in
        // Activity1TankType.
        if (!PlayerData.instance.IsEnoughEnergy(3))
        {
            return;
        }

        int CurTankType = PlayerData.instance.playerInfo.curtanktype;
        int[] ActivityTypes = EnrollCommon.Activity1TankType;
        bool bCheckType = false;
        for (int i = 0; i < ActivityTypes.Length; i++)
        {
            if (ActivityTypes[i] == CurTankType)
            {
                bCheckType = true;
                break;
            }
        }
        if (!bCheckType)
        {
            Dialog.Alert(StringUtil.ACTIVITY_NOT_TANK, Color.yellow);
            return;
        }

        // 活动时间判断
        bool bCheckTime = true;

        // Action 1 enrolls and action 2 cancels, chosen from the shared state so that the button
        // toggles. The local state is not changed here; it is updated when OnResponseEnrollToMatch
        // arrives.
        uint UintAction = 1;
        if (EnrollCommon.mAction == EnrollState.InMatching)
        {
            UintAction = 2;
        }
        if(bCheckTime)
        {
            Dialog.ShowWaiting(string.Empty, 10);

            // 发送匹配请求
            OzTcpClient.instance.SendMsg(new MsgEnrollToMatch()
            {
                enrollid = 1,//报名的活动编号
                playerid = PlayerData.instance.playerInfo.playerid,//玩家ID
                action = UintAction//1是报名，2是取消
            });
        }
        else
        {
            // With Activity1Time[0] = 20 this builds "20:00-21", where the end hour is the start
            // hour plus one.
            string from = EnrollCommon.Activity1Time[0].ToString() + ":00-" + (EnrollCommon.Activity1Time[0] + 1).ToString();
            string to = EnrollCommon.Activity1Time[1].ToString() + ":00-" + (EnrollCommon.Activity1Time[1] + 1).ToString();
            string tips = String.Format(StringUtil.ACTIVITY_NOT_TIME, from, to);
            Dialog.Alert(tips, Color.yellow);
        }
    }

    /// <summary>
    /// 发送返回首页请求
    /// </summary>
    void OnRequestBackAction()
    {
        // Back first leaves the rank view. From the match view it asks for confirmation while
        // matching, and otherwise fires OnSwitchToView(1) immediately.
        if (mViewPhase == HegemonyView.RankView)
        {
            UpdateView(HegemonyView.MatchView);
        }
        // 匹配中
        else if (EnrollCommon.mAction == EnrollState.InMatching)
        {
            Dialog.ShowMessage(string.Format(StringUtil.MATCH_CANCEL, EnrollCommon.ActivityName1),
                StringUtil.TITLE,
                (DialogState state) =>
                {
                    if (state == DialogState.Ok)
                    {
                        // On Ok the screen switches, the cancel is sent and the state is set to
                        // UnMatching locally, without waiting for the server reply.
                        Notice.OnSwitchToView.Fire(1);
                        OzTcpClient.instance.SendMsg(new MsgEnrollToMatch()
                        {
                            enrollid = 1,//报名的活动编号
                            playerid = PlayerData.instance.playerInfo.playerid,//玩家ID
                            action = 2//1是报名，2是取消
                        });

                        EnrollCommon.mAction = EnrollState.UnMatching;
                        UpdateEnrollState(EnrollCommon.mAction);
                    }
                }, "确定", "取消");
        }
        else
        {
            Notice.OnSwitchToView.Fire(1);
        }
    }

    /// <summary>
    /// 更新视图
    /// </summary>
    void UpdateView(HegemonyView view)
    {
        // Animates only on a phase change, so repeated calls with the same view just record it.
        // The panels leave in opposite directions: in match view the rank panel moves to x =
        // -1136, and in rank view the match panel moves to x = 1136. The title anchor's container
        // switches to the matching sliced title.
        if (mTitleAnchor == null)
        {
            mTitleAnchor = dynamic_SlicedTitle.GetComponent<UIAnchor>();
        }

        // 匹配视图
        if (view == HegemonyView.MatchView && view != mViewPhase)
        {
            OnMoveAnimation(dynamic_MatchPanel, Vector3.zero);
            OnMoveAnimation(dynamic_RankPanel, new Vector3(-1136, 0));
            dynamic_Title.spriteName = "1945/Title";
            dynamic_Title.MakePixelPerfect();

            mTitleAnchor.container = dynamic_SlicedMatch;
        }
        // 排名视图
        else if (view != mViewPhase)
        {
            OnMoveAnimation(dynamic_RankPanel, Vector3.zero);
            OnMoveAnimation(dynamic_MatchPanel, new Vector3(1136, 0));
            dynamic_Title.spriteName = "1945/Rank";
            dynamic_Title.MakePixelPerfect();

            mTitleAnchor.container = dynamic_SlicedRank;
        }

        mViewPhase = view;
    }

    /// <summary>
    /// 执行界面交互动画
    /// </summary>
    void OnMoveAnimation(GameObject moveView, Vector3 vMoveTo)
    {
        // Activates the panel, then plays a new 0.05 s ease-in-out clip from its current local
        // position to the target. Only x and y are animated; z is left as it is. The empty path in
        // SetCurve targets the moved object's own Transform. An Animation component is added on
        // first use.
        NGUITools.SetActive(moveView, true);
        AnimationClip clip = new AnimationClip(); // create new clip
        clip.ClearCurves(); // clear default curves
        float fClipTime = 0.05f;
        float fFadeOutSpace = 0.05f;
        Vector3 vFrom = moveView.transform.localPosition;
        AnimationCurve _moveAnimationCurveX = AnimationCurve.EaseInOut(0f, vFrom.x, fFadeOutSpace, vMoveTo.x);
        AnimationCurve _moveAnimationCurveY = AnimationCurve.EaseInOut(0f, vFrom.y, fFadeOutSpace, vMoveTo.y);
        clip.SetCurve(string.Empty, typeof(Transform), "localPosition.x", _moveAnimationCurveX);
        clip.SetCurve(string.Empty, typeof(Transform), "localPosition.y", _moveAnimationCurveY);
        Animation anim = moveView.GetComponent<Animation>();
        if (anim == null)
        {
            anim = moveView.AddComponent<Animation>();
        }
        anim.AddClip(clip, "MoveViewAnimation");
        // add an animation end event
        // when the animation plays to this frame 
        // this event will be called
        AnimationEvent _event = new AnimationEvent();
        // The end event fires at the last key and calls a method named OnMoveEnd on the moved
        // object's components, passing that object as the parameter.
        _event.functionName = "OnMoveEnd";
        _event.time = fFadeOutSpace;
        _event.objectReferenceParameter = moveView;
        clip.AddEvent(_event);
        moveView.GetComponent<Animation>().Play("MoveViewAnimation");
    }

    void OnMoveEnd(GameObject view)
    {
    }

    public virtual void OnFadeFinish()
    {
    }
}
