/*
 * Drives the battle selection panel: the team and melee buttons start a battle, and a second phase
 * lets the player build a team from guild members and invite them. The battle buttons spend 3
 * energy locally, play an animation and send the enter request one second later. UpdateView
 * switches between the Normal and Advance phases by sliding Normalview and Background with a
 * runtime clip, and it pauses or resumes the 60-second invite cooldown kept in LocalGuildInfo.
 * Server replies reach this class through BattleBorderLogicControl and rebuild the invite list,
 * the team slots and the leader-only buttons. Selection state lives in shared TeamInviteMember
 * objects that grid items update and the invite button reads.
 */
using System.Collections;
using UnityEngine;
using game_common.net_msg;

public class BattleSelectorControl : MonoBehaviour 
{
	//进入坦克战斗
	[SerializeField]
	private UIButton ButtonTeam;

	[SerializeField]
	private UIButton ButtonMelee;

    [SerializeField]
    private GameObject Normalview;
    [SerializeField]
    UIPlayAnimation mAnimation;
    [SerializeField]
    private GameObject mAnimator;
    
    [SerializeField]
    UIToggle TeamView;
    //进入乱斗的遮罩
    [SerializeField]
    private GameObject MelleModal;
    //邀请神坑战友按钮
    [SerializeField]
    private UIButton ButtonInvite;

    [SerializeField]
    private GameObject Background;
    //神坑战友列表
    [SerializeField]
    private CustomGrid InviteGrid = null;
    //神坑战友条目
    [SerializeField]
    private TeamerItem[] TeamItems;
    [SerializeField]
    private UIToggle SelectAll;

    [SerializeField]
    private UIButton ButtonInviteTeamer;

    [SerializeField]
    private UIButton ButtonEnterDungeon;

    [SerializeField]
    private UIButton ButtonExitTeam;

    [SerializeField]
    private UISlider InviteTeamerCool;

    //新手乱斗引导
    [SerializeField]
    GameObject ButtonTipMelle = null;

    [SerializeField]
    GameObject ButtonTipTeam = null;

    [SerializeField]
    GameObject TipMelle = null;

    [SerializeField]
    GameObject TipTeam = null;

    //邀请好友列表
    private TeamInviteMember[] mInviteItems;
    //已经邀请进入神坑的好友列表
    private GuildMember[] mInvitedList;

    //进度阶段：普通-神坑
    public enum ViewPhase
    {
        None = 0,   //未知状态
        Normal = 1,
        Advance = 2,
    }

    /// <summary>
    /// Current panel phase. UpdateView compares against it, so slide and cooldown work runs only on
    /// a real change.
    /// </summary>
    private ViewPhase mViewPhase;

    /// <summary>
    /// True while the invite cooldown tween runs. It blocks new invitations.
    /// </summary>
    private bool mInInviteCool = false;
	void Awake () 
	{
        // When the energy animation finishes, OnMinusEnergyEnd hides mAnimator.
        mAnimation.onFinished.Add(new EventDelegate(OnMinusEnergyEnd));

        //进入前线战斗
        ButtonTeam.onClick.Add(new EventDelegate(OnBattleInTeam));
        //进入砍战斗
        ButtonMelee.onClick.Add(new EventDelegate(OnBattelInMelee));
        //神坑战斗
        ButtonInvite.onClick.Add(new EventDelegate(OnBattleInvite));

        UIEventListener.Get(ButtonTipMelle).onPress = OnPressTipButton;
        UIEventListener.Get(ButtonTipTeam).onPress = OnPressTipButton;

        //邀请战友按钮
        EventDelegate.Add(ButtonInviteTeamer.onClick, OnBattleInviteTeamer);

        //点击进入副本
        EventDelegate.Add(ButtonEnterDungeon.onClick, OnBattleEnterDungeon); 

        EventDelegate.Add(ButtonExitTeam.onClick, OnBattleExitTeam); 

        Notice.OnResponseGuildStepComplete.Listen(OnGuideStepComplete);
	}
    void OnDestroy()
    {
        // Pairs with the Listen in Awake and clears the press handlers set there.
        Notice.OnResponseGuildStepComplete.Release(OnGuideStepComplete);

        UIEventListener.Get(ButtonTipMelle).onPress = null;
        UIEventListener.Get(ButtonTipTeam).onPress = null;
    }
    /// <summary>
    /// 道具提示
    /// </summary>
    /// <param name="go"></param>
    /// <param name="press"></param>
    private void OnPressTipButton(GameObject go, bool press)
    {
        // Each tip shows only while its button is held down, because press is true on press and
        // false on release.
        if (go == ButtonTipMelle)
        {
            NGUITools.SetActive(TipMelle, press);
        }
        else if (go == ButtonTipTeam)
        {
            NGUITools.SetActive(TipTeam, press);
        }
    }

    /// <summary>
    /// 进入团队战斗
    /// </summary>
    private void OnBattleInTeam()
    {
        // The guide step is completed before the energy check, so the guide advances even when the
        // player lacks energy.
        if (GuideCommon.iCurrentStep == GuideCommon.BATLE_TEAM_MSG)
        {
            Notice.OnResponseGuildStepComplete.Fire(GuideCommon.BATLE_TEAM_MSG);
            OnCloseGuideTip();
        }
        
        AudioManager.instance.Play("Fire", false);

        // Checks the same 3 energy that PlayKaizhanAnimamtion later deducts locally.
        if (!PlayerData.instance.IsEnoughEnergy(3))
        {       
            return;
        } 

        // The coroutine is started by its name, so RequestEnterDungeon must keep this exact name.
        StartCoroutine("RequestEnterDungeon", BattleAction.Team);
        Notice.OnSwitchToView.Fire(6);
        // Both battle buttons stay disabled until Visiable calls SetButtonEnable(true), which
        // blocks repeated requests.
        SetButtonEnable(false);
    }

    /// <summary>
    /// 进入乱斗
    /// </summary>
    private void OnBattelInMelee()
    {
        if (GuideCommon.iCurrentStep == GuideCommon.SELECT_MELLE_MSG)
        {
            Notice.OnResponseGuildStepComplete.Fire(GuideCommon.SELECT_MELLE_MSG);
            OnCloseGuideTip();
            NewPlayerGuideManager.instance.ClearGuide(false);
        } 

        AudioManager.instance.Play("Fire", false);

		if(!PlayerData.instance.IsEnoughEnergy(3))
        {		
			return;
		}
        StartCoroutine("RequestEnterDungeon", BattleAction.Melee);
        Notice.OnSwitchToView.Fire(6);

        //点击后才能进入匹配状态
        SetButtonEnable(false);
    }

    /// <summary>
    /// 神坑
    /// </summary>
    private void OnBattleInvite()
    {
		if(!PlayerData.instance.IsEnoughEnergy(3)) {		
			return;
		}

        string cacheGuildName = PlayerData.instance.playerInfo.guild_name;
        // Requests data for the player's guild. The panel changes only after the reply, with a
        // waiting dialog of up to 10 seconds meanwhile.
        OzNet.Client.OzTcpClient.instance.SendMsg(new MsgRequestGuildData() { name = cacheGuildName});

        //请求回来才显示
        Dialog.ShowWaiting(string.Empty, 10.0f);
    }
    
    /// <summary>
    /// 点击神坑按钮后的按钮刷新
    /// </summary>
    public void Reset()
    { 
        mViewPhase = ViewPhase.None;

        NGUITools.SetActive(TipMelle, false);
        NGUITools.SetActive(TipTeam, false);
    }

    /// <summary>
    /// 收到军团信息
    /// </summary>
    public void OnResponseInviteTeam()
    {
        // Switches to Advance first. The invite list is then rebuilt from the current guild data
        // on every reply.
        UpdateView(ViewPhase.Advance);

        mInviteItems = null;
        
        if (mInviteItems == null)
        {  
            //根据战斗力筛选军团成员
            GuildMember[] inviteMexmber = LocalGuildInfo.instance.LocalGuildData.member.FindAll(obj =>
            {
                bool value = true;
                if (obj.fighting_capacity > 1000)
                {
                    value = obj.offline_time == 0 && obj.playerid != PlayerData.instance.playerId && obj.fighting_capacity + 1000 >= LocalGuildInfo.instance.SelfInGuile.fighting_capacity && obj.fighting_capacity - 1000 <= LocalGuildInfo.instance.SelfInGuile.fighting_capacity;
                }
                else
                {
                    value = obj.offline_time == 0 && obj.playerid != PlayerData.instance.playerId && !(obj.fighting_capacity + 1000 < LocalGuildInfo.instance.SelfInGuile.fighting_capacity);
                }
                return value;
            }).ToArray();

            BetterList<TeamInviteMember> tempList = new BetterList<TeamInviteMember>();

            for (int i = 0, iMax = inviteMexmber.Length; i < iMax; i++)
            {
                // UnCheckable is set on every entry once a team leader is known.
                tempList.Add(new TeamInviteMember() { Member = inviteMexmber[i], UnCheckable = LocalGuildInfo.instance.BattleTeamHeader != 0 });
            }

            mInviteItems = tempList.ToArray();
       
        }

        SetInviterList(mInviteItems);
    }


    public void OnResonseAnswerInviteTeamMember(uint header)
    {   
        // An answer can arrive before the Advance phase was shown, so the panel switches there
        // first.
        if (mViewPhase != ViewPhase.Advance)
        {
            UpdateView(ViewPhase.Advance);
        }

        // A non-zero header is stored as the team leader, and it decides which leader-only buttons
        // appear.
        if (header != 0)
        { 
            LocalGuildInfo.instance.BattleTeamHeader = header;
            UpdateTeamerView(header);
        }
        
        // Team slots are refreshed from the shared inviter list whether or not header changed.
        mInvitedList = LocalGuildInfo.instance.BatterInviterList.ToArray(); 
        SetTeamInviteMember(mInvitedList);

    }

    public void OnResponseResponseQuitTeam()
    {
        // Quitting drops the invite list, ends any cooldown and returns to the Normal phase.
        mInviteItems = null;
        OnValueComplete();
        UpdateView(ViewPhase.Normal);
    }

    private void SetInviterList(TeamInviteMember[] members)
    {  
        // Works on mInviteItems, which OnResponseInviteTeam passes in as members. With no entries,
        // the select-all toggle and the invite button are disabled and the grid stays empty.
        InviteGrid.ClearItem();
        
        if (mInviteItems == null || mInviteItems.Length == 0)
        {
            SelectAll.GetComponent<UIButton>().isEnabled = false;
            ButtonInviteTeamer.isEnabled = false;  
            return;
        }

        // onChange is cleared before adding, so repeated list builds keep a single select-all
        // handler.
        SelectAll.onChange.Clear();
        EventDelegate.Add(SelectAll.onChange, OnSelectAllChanged);

        SelectAll.GetComponent<UIButton>().isEnabled = true;
        ButtonInviteTeamer.isEnabled = true;

        foreach (TeamInviteMember member in mInviteItems)
        {
            InviteGrid.AddItem(member);
        } 

        foreach (TeamInviteItem item in InviteGrid.CellList)
        {
            item.onSelectChanged = OnSelectItemChanged; 
        } 
    }

    private void UpdateTeamerView(uint header)
    { 
        // With a leader set, only the leader sees the invite and enter buttons, and everyone sees
        // the exit button. With no leader, the invite and enter buttons show and the exit button
        // is left as it was.
        if (header != 0)
        {
            bool result = false;
            if (header == PlayerData.instance.playerId)
            {
                result = true;
            }   

            //只有领导才有邀请按钮
            NGUITools.SetActive(ButtonInviteTeamer.gameObject, result);

            //只有现在才有终结按钮
            NGUITools.SetActive(ButtonEnterDungeon.gameObject, result);
            
            NGUITools.SetActive(ButtonExitTeam.gameObject, true);
        }
        else
        {
            NGUITools.SetActive(ButtonInviteTeamer.gameObject, true);
            NGUITools.SetActive(ButtonEnterDungeon.gameObject, true);
        }
    }

    private void OnSelectItemChanged(TeamInviteMember member, bool value)
    {
        // Matches by player id and stores the toggle state in the shared TeamInviteMember, which
        // OnBattleInviteTeamer later reads.
        foreach (TeamInviteMember hiter in mInviteItems)
        {
            if (hiter.Member.playerid == member.Member.playerid)
            {
                hiter.Invited = value;
                break;
            }
        }
    }
     

    /// <summary>
    /// 显示已经邀请的好友
    /// </summary>
    /// <param name="members"></param>
    private void SetTeamInviteMember(GuildMember[] members)
    { 
        //清空
        foreach (TeamerItem item in TeamItems)
        {
            item.Reset();
        }
        
        int iCount = 0;
        if (members != null)
        {
            iCount = members.Length;
        }

        //设置数据
        for (int i = 0; i < iCount; i++)
        {
            TeamItems[i].Set(members[i]);
        }
    }

    private void OnSelectAllChanged()
    {
        if (mInviteItems == null) return;

        foreach (TeamInviteMember member in mInviteItems)
        {
            member.Invited = SelectAll.value;
        }
         
        // The grid is rebuilt so each item shows the new Invited value.
        InviteGrid.ClearItem();
        foreach (TeamInviteMember member in mInviteItems)
        {
            InviteGrid.AddItem(member);
        }
    }

    private void OnBattleInviteTeamer()
    {
        if (mInInviteCool || mInviteItems == null)
        { 
            return;
        }
        foreach (TeamInviteMember member in mInviteItems)
        {
            if (member.Invited)
            {
                //发送邀请请求
                OzNet.Client.OzTcpClient.instance.SendMsg(new MsgRequestInviteTeamMember() { guest_id = member.Member.playerid});
                GameUtil.Log("MsgRequestInviteTeamMember:" + member.Member.playerid);
            } 
        }  

        // Stores the 60 seconds in LocalGuildInfo so UpdateView can resume the cooldown after a
        // phase change. The tween starts from the full value 100.
        LocalGuildInfo.instance.InviteCoolTime = 60.0f;
        RunInviteCool(LocalGuildInfo.instance.InviteCoolTime, 100f);
    }

    public void RunInviteCool(float dTime, float value)
    {
        mInInviteCool = true;
        InviteTeamerCool.value = 1.0f;
        // iTween calls OnCoolUpdate and OnValueComplete by name, so those methods must keep their
        // names. The value falls linearly to 0 over dTime seconds. Resuming with 30 seconds left
        // starts at 50, so the slider drops from 0.5 at the same rate as a full run.
        iTween.ValueTo(gameObject, iTween.Hash("from", value, "time", dTime, "to", 0, "onupdate", "OnCoolUpdate", "onupdatetarget", gameObject, "easetype", iTween.EaseType.linear, "oncomplete", "OnValueComplete", "oncompletetarget", gameObject));
    }

	//动画更新
	private void OnCoolUpdate(float value)
	{
		// Maps the 0 to 100 tween value onto the slider's 0 to 1 range.
		InviteTeamerCool.value = value / 100.0f;
	}

	//动画结束
	private void OnValueComplete()
	{
        InviteTeamerCool.value = 0;
        mInInviteCool = false;
        // Also clears the shared remaining time, so later UpdateView calls do not resume the
        // cooldown.
        LocalGuildInfo.instance.InviteCoolTime = 0;
    }

    private void OnBattleEnterDungeon()
    {
        // Clears the team state and cooldown, then enters through the same path as the team
        // button, including its energy check and a BattleAction.Team request.
        LocalGuildInfo.instance.ClearBattleTeamInfo();
        mInviteItems = null;
        OnValueComplete();
        OnBattleInTeam();
    }


    private void OnBattleExitTeam()
    {
        OzNet.Client.OzTcpClient.instance.SendMsg(new MsgRequestQuitTeam() { });

        // The panel changes only when the quit reply arrives through OnResponseResponseQuitTeam.
        Dialog.ShowWaiting(string.Empty, 10.0f);
    }

    public void SetButtonEnable(bool enable)
    {
        ButtonTeam.isEnabled = enable;
        ButtonMelee.isEnabled = enable;
    }

    #region 神坑指导相关
    /// <summary>
    /// 指导回调 
    /// </summary>
    /// <param name="iStep"></param>
    private void OnGuideStepComplete(int iStep)
    {
        if (iStep == GuideCommon.BATLE_SELECT_TIP)
        {
            OnCloseGuideTip();
        }
    }
    private void OnShowGuideTip(int step)
    {
        if (step == GuideCommon.SELECT_MELLE_MSG)
        {
            NGUITools.SetActive(TipMelle, true);
        }

        if (step == GuideCommon.BATLE_TEAM_MSG)
        {
            NGUITools.SetActive(TipTeam, true);
        }
        NGUITools.SetActive(ButtonInvite.gameObject, false);
    }

    /// <summary>
    /// 关闭指导提示
    /// </summary>
    private void OnCloseGuideTip()
    {
        NGUITools.SetActive(TipMelle, false);
        NGUITools.SetActive(TipTeam, false);
    }
    #endregion
     
    /// <summary>
    /// 更新界面模式
    /// </summary>
    /// <param name="phase"></param>
    public void UpdateView(ViewPhase phase)
    {
        // Entering Normal from another phase slides the panel in and shows guide tips for the
        // current step. It shows the invite button only when the player has a guild name.
        if (phase == ViewPhase.Normal
            && phase != mViewPhase)
        {
            if (GuideCommon.iCurrentStep == GuideCommon.BATLE_TEAM_MSG)
            {
                NGUITools.SetActive(ButtonInvite.gameObject, false);
                OnShowGuideTip(GuideCommon.iCurrentStep);
                Notice.OnRequestSpecialStep.Fire(GuideCommon.iCurrentStep);
            }

            if (GuideCommon.iCurrentStep == GuideCommon.SELECT_MELLE_MSG)
            {
                OnShowGuideTip(GuideCommon.iCurrentStep);
                Notice.OnRequestSpecialStep.Fire(GuideCommon.iCurrentStep);
            }

            TeamView.value = true;
            OnMoveAnimation(new Vector3(-568.0f, 0, 0), Vector3.zero);
            NGUITools.SetActive(ButtonInvite.gameObject, true);
            if(PlayerData.instance.playerInfo.level  < 0)
            {
                NGUITools.SetActive(MelleModal, true);
            }
            else
            {
                NGUITools.SetActive(MelleModal, false);
            } 

            string cacheGuildName = PlayerData.instance.playerInfo.guild_name;
            if (string.IsNullOrEmpty(cacheGuildName))
            {
                NGUITools.SetActive(ButtonInvite.gameObject, false);
            }
            else
            {
                NGUITools.SetActive(ButtonInvite.gameObject, true);
            } 
        }
        else if (phase != mViewPhase)
        {
            TeamView.value = false;
            OnMoveAnimation(Vector3.zero, new Vector3(-568.0f, 0, 0));
            NGUITools.SetActive(ButtonInvite.gameObject, false);

            // The running tween is stopped before restarting, so only one cooldown tween drives
            // the slider.
            iTween.Stop(gameObject);
            mInInviteCool = false;

            //战友通知界面邀请CD是否结束
            if (LocalGuildInfo.instance.InviteCoolTime > 0)
            {
                // Remaining seconds become the 0 to 100 tween scale, so 45 seconds left gives 75.
                RunInviteCool(LocalGuildInfo.instance.InviteCoolTime, (LocalGuildInfo.instance.InviteCoolTime) / 60.0f * 100.0f); 
            }
            else
            {
                OnValueComplete();
                mInviteItems = null;
                
            }

            SelectAll.value = false;
        }

        // Runs on every call, even without a phase change, so the leader-only buttons follow the
        // current team leader.
        UpdateTeamerView(LocalGuildInfo.instance.BattleTeamHeader);
           
        
        mViewPhase = phase;
    }

    private IEnumerator RequestEnterDungeon(BattleAction action)
    {
		// Plays the start animation and deducts the energy locally first. The one-second wait lets
		// the animation show before the request goes out.
		PlayKaizhanAnimamtion ();
        yield return new WaitForSeconds(1.0f);

        MsgRequestEnterDungeon request = new MsgRequestEnterDungeon();
        // battletype carries the BattleAction value cast to uint.
        request.battletype = (uint)action;
        OzNet.Client.OzTcpClient.instance.SendMsg(request);
    }

	public void PlayKaizhanAnimamtion()
	{
        mAnimation.Play (true, false);

        //扣除预先扣除
        PlayerData.instance.playerInfo.energy -= 3;
        Notice.OnRefreshLocalData.Fire();

    }

    private void OnMinusEnergyEnd()
    {
        NGUITools.SetActive(mAnimator, false);
    }

    private void OnMoveAnimation(Vector3 vMoveFrom, Vector3 vMoveTo)
    {   
        // Builds a 0.3-second ease-in-out clip over localPosition x and y. z is not animated.
        AnimationClip newClip = new AnimationClip();
        newClip.ClearCurves();
        float animationTime = 0.3f;
        float time5 = animationTime;
        AnimationCurve ScaleCurveX = AnimationCurve.EaseInOut(0.0f, vMoveFrom.x, time5, vMoveTo.x);
        AnimationCurve ScaleCurveY = AnimationCurve.EaseInOut(0.0f, vMoveFrom.y, time5, vMoveTo.y);

        newClip.SetCurve(string.Empty, typeof(Transform), "localPosition.x", ScaleCurveX);
        newClip.SetCurve(string.Empty, typeof(Transform), "localPosition.y", ScaleCurveY);



        // An Animation component is added when missing. The same clip plays on Normalview and on
        // Background, so both move together.
        Animation animation = Normalview.GetComponent<Animation>();
        if (animation == null)
        {
            animation = Normalview.AddComponent<Animation>();
        }
        animation.AddClip(newClip, "MoveViewAnimation");
        Normalview.GetComponent<Animation>().Play("MoveViewAnimation");

        Animation animation1 = Background.GetComponent<Animation>();
        if (animation1 == null)
        {
            animation1 = Background.AddComponent<Animation>();
        }
        animation1.AddClip(newClip, "MoveViewAnimation");
        Background.GetComponent<Animation>().Play("MoveViewAnimation");
    }



    #region 动画完成
    public virtual void OnFadeFinish()
    {
    }
    #endregion
}
