/*
 * Runs the main lobby screen of a tank game client. Awake caches the manager singletons and each
 * child panel controller, then registers handlers for server messages and local notices.
 * Initialize runs from Start, or from the first Update that finds player info; it sets up the
 * managers, reads attribute caps from config, chooses the first view and sends a batch of
 * requests. Replies come back through the OzTcpClient listeners, which write into PlayerData, the
 * tank, garage or guild stores and refresh the panel that matches ViewManager's current or next
 * view state. UpdateView turns a view id into a set of shown and hidden panels, and OnDestroy
 * removes the listeners that Awake added.
 */
using ProtoBuf;
using ProtoBuf.Net;
using SelvaVik.Client;
using OzNet.Client;
using SelvaVik.Common;
using MiniJSON;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using game_common.net_msg;

/// <summary>
/// Must sit on a GameObject whose children carry all fifteen panel controllers, because Awake looks
/// them up once and later code calls them directly.
/// </summary>
public class MainUILogicControl : MonoBehaviour
{
	/// <summary>
	/// Set as the first step of Initialize, so the Start and Update paths each run setup only once.
	/// OnApplicationPause also checks it before sending resume messages.
	/// </summary>
	private bool initialized;
	/// <summary>
	/// Cached singleton managers, filled in Awake and used by every handler below.
	/// </summary>
	private PlayerData playerData;
	private TankManager tankManager;
	private CoatManager coatManager;
	private SignManager signManager;
	private PartManager partManager;
    private GarageManager garageManager;
	private ViewManager viewManager;
	
	/// <summary>
	/// Panel controllers under this object, found in Awake. UpdateView shows or hides them, and the
	/// message handlers push data into them.
	/// </summary>
	private InfoBorderLogicControl mInfoBorderCtr;
	private MainBorderLogicControl mMainBorderCtr;
	private SlicedBottomLogicControl mSlicedBottomCtr;
	private TaskBorderLogicControl mTaskBorderCtr;
	private AccoutBorderLogicControl mAccoutBorderCtr;
	private SettingBorderLogicControl mSettingBorderCtr;
	private BattleBorderLogicControl mBattleBorderCtr;
	private ShopBorderLogicControl mShopBorderCtr;
	private LegionBorderLogicControl mLegionBorderCtr;
    private RankLogicController mRankCtr;
    private PlayerInfoLogicController mPlayerInfoCtr;
	private ArsenalBorderLogicControl mArsenalBorderCtr;
    private BagpackBorderLogicControl mBagpackBorderCtr;
	private MilitaryBorderLogicControl mMilitaryBorderCtr;
	private HegemonyBorderLogicControl mHegemonyBorderCtr;
	
	/// <summary>
	/// Latch that ensures the login scene load is requested once after player info goes missing.
	/// Start resets it to false.
	/// </summary>
	private bool bToLogin;
	/// <summary>
	/// A quest update that arrived while the view state was not MAIN_VIEW. The NORMAL_VIEW branch
	/// of UpdateView replays it and then clears it; a later update overwrites an earlier one that
	/// was never replayed.
	/// </summary>
	private MsgUpdateQuestInfo mUpdateQuestInfo;
    // Use this for initialization

	void Awake ()
    {
		// Singletons are cached in Awake, so they are ready before Start or Update can call
		// Initialize.
		playerData = PlayerData.instance;
		tankManager = TankManager.instance;
		coatManager =CoatManager.instance;
        signManager = SignManager.instance;
        partManager = PartManager.instance;
        viewManager = ViewManager.instance;
        garageManager = GarageManager.instance;
        // Needs an object tagged "UICamera" in the scene; without one FindGameObjectWithTag
        // returns null and the GetComponent call throws.
        GameUtil.UI2DCamera = GameObject.FindGameObjectWithTag("UICamera").GetComponent<Camera>();
		
		// GetComponentInChildren returns the first match on this object or its children, or null
		// if none exists.
		mInfoBorderCtr = GetComponentInChildren<InfoBorderLogicControl>();
		mMainBorderCtr = GetComponentInChildren<MainBorderLogicControl>();
		mTaskBorderCtr = GetComponentInChildren<TaskBorderLogicControl>();
		mAccoutBorderCtr = GetComponentInChildren<AccoutBorderLogicControl>();
		mSlicedBottomCtr = GetComponentInChildren<SlicedBottomLogicControl>();
		mSettingBorderCtr = GetComponentInChildren<SettingBorderLogicControl>();
		mBattleBorderCtr = GetComponentInChildren<BattleBorderLogicControl>();
		mShopBorderCtr = GetComponentInChildren<ShopBorderLogicControl>();
		mLegionBorderCtr = GetComponentInChildren<LegionBorderLogicControl>();
        mRankCtr = GetComponentInChildren<RankLogicController>();
        mPlayerInfoCtr = GetComponentInChildren<PlayerInfoLogicController>();
		mArsenalBorderCtr = GetComponentInChildren<ArsenalBorderLogicControl>();
        mBagpackBorderCtr = GetComponentInChildren<BagpackBorderLogicControl>();
		mMilitaryBorderCtr = GetComponentInChildren<MilitaryBorderLogicControl>();
		mHegemonyBorderCtr = GetComponentInChildren<HegemonyBorderLogicControl>();
		
		// Listeners are added in Awake, before Initialize sends any requests, so the replies to
		// those requests always find their handlers.
		AddMessageListener();
	}

	// Use this for initialization
	void Start ()
    {
		// Marks the scene state as in-game before any setup runs.
		GameSceneManager.instance.SceneState = GameSceneManager.GameState.GAME;
		// Setup needs player info. If it is still null here, Update keeps retrying each frame and
		// loads the login scene while it stays null.
		if (initialized == false && playerData.playerInfo != null)
        {
			Initialize();
		}
        //重新加入战场
        if (PlayerData.instance.dungeonInfo.RejoinDungeonId != 0)
        {
            // A non-zero rejoin id means an unfinished dungeon. This asks the server to re-enter
            // it with the stored dungeon id and battle type.
            MsgRequestEnterDungeon msg = new MsgRequestEnterDungeon();
            msg.rejoin_dungeon_id = PlayerData.instance.dungeonInfo.RejoinDungeonId;
            msg.battletype = PlayerData.instance.dungeonInfo.BattleType;

            OzTcpClient.instance.SendMsg(msg);
        }
        // Cleared so the next loss of player info in Update can trigger one login scene load.
        bToLogin = false;
	}

	void OnDestroy ()
    {
        // Stops any pending InvokeUpdateQuest or UpdateTankData coroutine, removes every network
        // and Notice handler so nothing calls into this destroyed object, and then resets the
        // ViewManager.
        StopAllCoroutines();
		RemoveMessageListener();
		viewManager.Reset();
	}

    /// <summary>
    /// Unity calls this with true when the app is paused and false when it resumes. Only a resume
    /// does local work; both cases forward the state to LoginAdapter.
    /// </summary>
    void OnApplicationPause(bool pause)
    {
        if (pause)
        {
        }
        else
        {
            // Before Initialize has run there is no view or session to restore, so nothing is
            // sent.
            if (initialized)
            {
                // On resume this returns to the normal lobby view, then sends MsgClientReady and a
                // server time request.
                viewManager.UpdateView(ViewManager.NORMAL_VIEW);

                //切换战场
                MsgClientReady scene_msg = new MsgClientReady();
                OzTcpClient.instance.SendMsg(scene_msg);
                OzTcpClient.instance.SendMsg(new MsgServerTime());
            }
        }

        //与插件状态一致
        if (LoginAdapter.instance.IsInitialize)
        {
            // Keeps the LoginAdapter assistant in the same paused or resumed state as the app, but
            // only after the adapter reports it is initialized.
            if (pause)
                LoginAdapter.instance.RequestSetAssistantState(ACTION_ASSISTANT.PAUSEU);
            else
                LoginAdapter.instance.RequestSetAssistantState(ACTION_ASSISTANT.RESUME);
        }
    }

    void OnApplicationQuit()
    {
        // Tells LoginAdapter that the game is exiting.
        LoginAdapter.instance.RequestGameExit();
    }

	/// <summary>
	/// Order matters here. Managers are initialized and the ViewManager is reset before a view is
	/// chosen, and the first view is chosen before the batch of server requests goes out. Because
	/// the flag is set first, a failure later in this method does not cause a retry every frame
	/// from Update.
	/// </summary>
	private void Initialize ()
	{
        initialized = true;

        // Config and chat managers are initialized ahead of the coat, sign, part, view and garage
        // managers.
        ConfigManager.instance.OnInit();
        ChatManager.instance.OnInit();

		coatManager.Initialize();
		signManager.Initialize();
		partManager.Initialize();
		viewManager.Initalize();
        garageManager.Initialize();
        // InitialezeUI only resets the ViewManager, and it does so right after
        // viewManager.Initalize above.
        InitialezeUI();
        // Reads config rows 1 to 4 of BlueprintTankMaxAttribute into the GameUtil caps for damage,
        // hit points, reload cooldown and move speed, in that order.
        BlueprintTankMaxAttribute damageMaxAttr =BlueprintTankMaxAttribute.ReadConfigItem(1);
        GameUtil.MAX_DAMAGE = damageMaxAttr.MaxAttr;
        BlueprintTankMaxAttribute hpMaxAttr =BlueprintTankMaxAttribute.ReadConfigItem(2);
        GameUtil.MAX_HP = hpMaxAttr.MaxAttr;
        BlueprintTankMaxAttribute reloadcdMaxAttr = BlueprintTankMaxAttribute.ReadConfigItem(3);
        GameUtil.MAX_RELOADCD = reloadcdMaxAttr.MaxAttr;
        BlueprintTankMaxAttribute speedmoveMaxAttr = BlueprintTankMaxAttribute.ReadConfigItem(4);
        GameUtil.MAX_SPEEDMOVE = speedmoveMaxAttr.MaxAttr;
        // Fills the info bar from the player info that is already in memory. OnResponseRefresh
        // redraws it when the server reply arrives.
        mInfoBorderCtr.UpdateData(playerData.playerInfo);
		mSettingBorderCtr.InitSeeting();
		// A pending dungeon result is shown once. It is taken and cleared, the view is switched to
		// BATTTLE_END_VIEW, and the result is handed to the account panel. The check against the
		// current view stops the result from being shown again when already on that view.
		if (playerData.dungeonPlayerInfo != null && viewManager.ViewState != ViewManager.BATTTLE_END_VIEW)
		{
			DungeonPlayerInfo info = playerData.dungeonPlayerInfo;
			// Cleared before the switch, so a later Initialize in a new scene instance does not
			// show the same result twice.
			playerData.dungeonPlayerInfo = null;
			Notice.OnSwitchToView.Fire(ViewManager.BATTTLE_END_VIEW);
			mAccoutBorderCtr.UpdateAccoutInfo(info);
            // Plays the "TankWin" clip whenever a pending result is shown.
            AudioManager.instance.Play("TankWin", false);
		}
		else
		{
			// With no pending result, the lobby opens on the normal view.
			viewManager.UpdateView(ViewManager.NORMAL_VIEW);
		}
		// Initial burst of requests: player refresh, tank info with type -1, task info, client
		// ready, guild applications and bag contents. Each reply is handled by a listener
		// registered in Awake.
		OzTcpClient.instance.SendMsg(new MsgRefresh());
		OzTcpClient.instance.SendMsg(new MsgUpdateTankInfo{type = -1});
		mTaskBorderCtr.RequestTaskInfo();
        OzTcpClient.instance.SendMsg(new MsgClientReady());
        OzTcpClient.instance.SendMsg(new MsgRequestGuildApplication());
        OzTcpClient.instance.SendMsg(new MsgUpdateBagInfo());
        // Guild data is requested only when the player already belongs to a guild.
        // OnResponseGuildData then caches it.
        if (!string.IsNullOrEmpty(playerData.playerInfo.guild_name))
        {
            OzTcpClient.instance.SendMsg(new MsgRequestGuildData{name = playerData.playerInfo.guild_name});
        }
        // Loads the 3D model for the player's current tank type.
        Notice.OnLoadTankModalByType.Fire(playerData.playerInfo.curtanktype, false);
        // Sends the tutorial, new-player-guide or daily sign requests, depending on the local
        // flags.
        RequestNewbieGuild();
        // The mail indicator starts at a count of 0. OnResponseNewMail and OnResponseMsgMailInfo
        // set the real count later.
        mInfoBorderCtr.UpdateMailState(0);
	}
	
	private void InitialezeUI()
	{
		viewManager.Reset();
	}

    /// <summary>
    /// Runs each frame. With player info present, it runs Initialize once and then ticks
    /// GameSceneManager and TimerTicker. With no player info, it requests the login scene once. The
    /// Escape key check and LocalGuildInfo.OnUpdate run in both cases.
    /// </summary>
    void Update()
    {
        if (playerData.playerInfo != null)
        {
            if (!initialized)
                Initialize();
            // Scene and timer ticks run only while player info exists, so they stop as soon as the
            // session data is gone.
            GameSceneManager.instance.Update(Time.deltaTime);
            TimerTicker.instance.Update();
        }else
        {
            if(!bToLogin)
            {
                bToLogin = true;
                // bToLogin stays true from here on, so later frames do not queue another load.
                LoadingScene.Instance .LoadLevel(GameUtil.SCENE_LOGIN);
            }
        }

        if (Input.GetKeyUp(KeyCode.Escape))
        {
            // Releasing Escape fires a global notice; whatever listens to it decides what to do.
            Notice.OnNotifyEscGame.Fire();
        }
        // The guild info store gets its per-frame update whether or not player info exists.
        LocalGuildInfo.instance.OnUpdate();
    }

	/// <summary>
	/// Hides eleven panels: account, setting, battle, shop, legion, rank, player info, arsenal,
	/// main, task and sliced bottom. It leaves the info, bagpack, military and hegemony panels as
	/// they are.
	/// </summary>
	private void UnVisiableAll()
	{
		mAccoutBorderCtr.UnVisiable();
		mSettingBorderCtr.UnVisiable();
		mBattleBorderCtr.UnVisiable();
		mShopBorderCtr.UnVisiable();
		mLegionBorderCtr.UnVisiable();
		mRankCtr.UnVisiable();
        mPlayerInfoCtr.UnVisiable();
		mArsenalBorderCtr.UnVisiable();
		mMainBorderCtr.UnVisiable();
		mTaskBorderCtr.UnVisiable();
		mSlicedBottomCtr.UnVisiable();
	}
	
	/// <summary>
	/// Each case hides the panels it lists and shows the one for that view. Panels a case does not
	/// mention keep their current state. After the switch, the info bar and task panel always
	/// receive the view id. An id with no matching case changes no visibility but still reaches
	/// those two calls.
	/// </summary>
	public void UpdateView(int view)
	{
		switch (view)
		{   
			// Back to the lobby. This hides every overlay panel, shows the info, main, task and
			// bottom panels, clears the from-rank and from-1945 flags, and fires notices to cancel
			// special parts, leave fullscreen, reset the tank selection and make the info bar
			// clickable.
			case ViewManager.NORMAL_VIEW:
                    mAccoutBorderCtr.UnVisiable();
                    mSettingBorderCtr.UnVisiable();
                    mBattleBorderCtr.UnVisiable();
                    mShopBorderCtr.UnVisiable();
                    mLegionBorderCtr.UnVisiable();
                    mRankCtr.UnVisiable();
                    mPlayerInfoCtr.UnVisiable();
                    mArsenalBorderCtr.UnVisiable();
                    mBagpackBorderCtr.UnVisiable();
                    mMilitaryBorderCtr.UnVisiable();
                    mHegemonyBorderCtr.UnVisiable();
                    mInfoBorderCtr.Visiable();
                    mMainBorderCtr.Visiable();
                    mTaskBorderCtr.Visiable();
                    mSlicedBottomCtr.Visiable();
                    // Both flags are cleared here. RANK_VIEW and RANK_GUILD_VIEW set the rank flag
                    // back to true.
                    viewManager.IsFromeRankView = false;
                    viewManager.IsFrom1945View = false;
                    Notice.OnCancelSpecialPart.Fire();
                    Notice.OnRequestFullScreen.Fire(false);
                    // Fires the tank selection change with the same arguments used in
                    // OnResponseUpdateTankInfo when the player is still on the main screen.
                    Notice.OnSelectTankChange.Fire(0, PartType.Tank, 0);
                    Notice.OnRequestInfoClickable.Fire(true);
                    //显示起绰号选择对话框
                    ShowNameHeadSelectDialog();
                    //如果有任务未读，先显示
                    if (mUpdateQuestInfo != null)
                    {
                        // A quest update stored by OnResponseUpdateQuestInfo is shown now.
                        // Clearing it afterwards means it is replayed only once.
                        UpdateQuestInfo(mUpdateQuestInfo);
                        mUpdateQuestInfo = null;
                    }

                    // These three tutorial steps complete when the player returns to the main UI,
                    // so returning here reports them done.
                    if (GuideCommon.iCurrentStep == GuideCommon.RETURN_MAIN_UI || GuideCommon.iCurrentStep == GuideCommon.TANK_BUY_BACK || GuideCommon.iCurrentStep == GuideCommon.RETURN_MAIN_UI2)
                    {
                        Notice.OnResponseGuildStepComplete.Fire(GuideCommon.iCurrentStep);
                    }

                    //新手引导
                    if (GuideCommon.iCurrentStep == GuideCommon.PLAYER_NAME_TIP || GuideCommon.iCurrentStep == GuideCommon.PLAYER_NAME_MSG
                    || GuideCommon.iCurrentStep == GuideCommon.STRENGTH_MSG || GuideCommon.iCurrentStep == GuideCommon.STRENGTH_TIP
                    || GuideCommon.iCurrentStep == GuideCommon.TANK_GARAGE_MSG || GuideCommon.iCurrentStep == GuideCommon.SELECT_FIGHT_TIP
                    || GuideCommon.iCurrentStep == GuideCommon.GUIDE_END_MSG)
                    {
                        // These tutorial steps start on the main UI, so each one is asked to show
                        // its special step here.
                        Notice.OnRequestSpecialStep.Fire(GuideCommon.iCurrentStep);
                    }
                    break;
            // SHOP_VIEW, INFO_VIEW and MAKE_VIEW all show the same arsenal panel. Its content is
            // set later by mArsenalBorderCtr.UpdateData or UpdateBlueprintInfo, based on the view
            // state. The bagpack panel is not hidden in these three cases.
            case ViewManager.SHOP_VIEW://军工厂
                    mAccoutBorderCtr.UnVisiable();
                    mSettingBorderCtr.UnVisiable();
                    mBattleBorderCtr.UnVisiable();
                    mShopBorderCtr.UnVisiable();
                    mLegionBorderCtr.UnVisiable();
                    mRankCtr.UnVisiable();
                    mPlayerInfoCtr.UnVisiable();
                    mMilitaryBorderCtr.UnVisiable();
                    mHegemonyBorderCtr.UnVisiable();
                    mMainBorderCtr.UnVisiable();
                    mTaskBorderCtr.UnVisiable();
                    mSlicedBottomCtr.UnVisiable();
                    mArsenalBorderCtr.Visiable();
				break;
			// Same panel set as SHOP_VIEW. OnResponseUpdateTankInfo fills it with a single tank's
			// data when the state is INFO_VIEW.
			case ViewManager.INFO_VIEW://战车厂
                    mAccoutBorderCtr.UnVisiable();
                    mSettingBorderCtr.UnVisiable();
                    mBattleBorderCtr.UnVisiable();
                    mShopBorderCtr.UnVisiable();
                    mLegionBorderCtr.UnVisiable();
                    mRankCtr.UnVisiable();
                    mPlayerInfoCtr.UnVisiable();
                    mMilitaryBorderCtr.UnVisiable();
                    mHegemonyBorderCtr.UnVisiable();
                    mMainBorderCtr.UnVisiable();
                    mTaskBorderCtr.UnVisiable();
                    mSlicedBottomCtr.UnVisiable();
					mArsenalBorderCtr.Visiable();
				break;
            // Same panel set again. OnResponseUpdateBlueprintInfo fills it with blueprint data
            // when the state is MAKE_VIEW.
            case ViewManager.MAKE_VIEW:
                mAccoutBorderCtr.UnVisiable();
                mSettingBorderCtr.UnVisiable();
                mBattleBorderCtr.UnVisiable();
                mShopBorderCtr.UnVisiable();
                mLegionBorderCtr.UnVisiable();
                mRankCtr.UnVisiable();
                mPlayerInfoCtr.UnVisiable();
                mMilitaryBorderCtr.UnVisiable();
                mHegemonyBorderCtr.UnVisiable();
                mMainBorderCtr.UnVisiable();
                mTaskBorderCtr.UnVisiable();
                mSlicedBottomCtr.UnVisiable();
                mArsenalBorderCtr.Visiable();
                break;    
            // Shows only the settings panel. The info bar and bagpack keep their state.
            case ViewManager.SETTING_VIEW:
					mAccoutBorderCtr.UnVisiable();
					mMilitaryBorderCtr.UnVisiable();
					mBattleBorderCtr.UnVisiable();
					mShopBorderCtr.UnVisiable();
					mLegionBorderCtr.UnVisiable();
					mRankCtr.UnVisiable();
                    mPlayerInfoCtr.UnVisiable();
					mArsenalBorderCtr.UnVisiable();
					mHegemonyBorderCtr.UnVisiable();
					mMainBorderCtr.UnVisiable();
					mTaskBorderCtr.UnVisiable();
					mSlicedBottomCtr.UnVisiable();
					mSettingBorderCtr.Visiable();
				break;
			// Hides only the main, task, bottom and hegemony panels before showing the account
			// panel, so overlays that were open stay as they were.
			case ViewManager.BATTTLE_END_VIEW:
					mMainBorderCtr.UnVisiable();
					mTaskBorderCtr.UnVisiable();
					mSlicedBottomCtr.UnVisiable();
					mHegemonyBorderCtr.UnVisiable();
					mAccoutBorderCtr.Visiable();
				break;
            // No visibility change. The view id still reaches the info bar and task panel after
            // the switch.
            case ViewManager.TASK_VIEW:
				break;
			// Shows the battle panel. Invites and team replies are then routed to it through
			// mBattleBorderCtr.
			case ViewManager.SOURC_VIEW:
					mAccoutBorderCtr.UnVisiable();
					mSettingBorderCtr.UnVisiable();
					mShopBorderCtr.UnVisiable();
					mLegionBorderCtr.UnVisiable();
					mRankCtr.UnVisiable();
                    mPlayerInfoCtr.UnVisiable();
					mArsenalBorderCtr.UnVisiable();
					mMilitaryBorderCtr.UnVisiable();
					mHegemonyBorderCtr.UnVisiable();
					mMainBorderCtr.UnVisiable();
					mTaskBorderCtr.UnVisiable();
					mSlicedBottomCtr.UnVisiable();
					mBattleBorderCtr.Visiable();
				break;
			// Hides every overlay and shows none, then asks for fullscreen. The NORMAL_VIEW branch
			// sends the matching request to leave fullscreen.
			case ViewManager.SHOP_VIEW_FULLSCREEN:
                mAccoutBorderCtr.UnVisiable();
                mSettingBorderCtr.UnVisiable();
                mBattleBorderCtr.UnVisiable();
                mShopBorderCtr.UnVisiable();
                mLegionBorderCtr.UnVisiable();
                mRankCtr.UnVisiable();
                mPlayerInfoCtr.UnVisiable();
                mArsenalBorderCtr.UnVisiable();
                mMilitaryBorderCtr.UnVisiable();
                mHegemonyBorderCtr.UnVisiable();
                mMainBorderCtr.UnVisiable();
				mTaskBorderCtr.UnVisiable();
				mSlicedBottomCtr.UnVisiable();
                mAccoutBorderCtr.UnVisiable();
                mSettingBorderCtr.UnVisiable();
                mBattleBorderCtr.UnVisiable();
                mShopBorderCtr.UnVisiable();
                Notice.OnRequestFullScreen.Fire(true);
                break;
            // Shows the legion panel. The guild handlers check for this view before calling
            // mLegionBorderCtr.UpdateView.
            case ViewManager.LEGION_VIEW:
				mAccoutBorderCtr.UnVisiable();
				mSettingBorderCtr.UnVisiable();
				mBattleBorderCtr.UnVisiable();
				mShopBorderCtr.UnVisiable();
				mRankCtr.UnVisiable();
                mPlayerInfoCtr.UnVisiable();
				mArsenalBorderCtr.UnVisiable();
				mMilitaryBorderCtr.UnVisiable();
				mHegemonyBorderCtr.UnVisiable();
				mMainBorderCtr.UnVisiable();
				mTaskBorderCtr.UnVisiable();
				mSlicedBottomCtr.UnVisiable();
				mMainBorderCtr.UnVisiable();
				mLegionBorderCtr.Visiable();
				break;
			// Shows the rank panel with the player list and sets IsFromeRankView. The task panel
			// is not hidden in the rank cases.
			case ViewManager.RANK_VIEW:
					mAccoutBorderCtr.UnVisiable();
					mSettingBorderCtr.UnVisiable();
					mBattleBorderCtr.UnVisiable();
					mShopBorderCtr.UnVisiable();
					mLegionBorderCtr.UnVisiable();
					mArsenalBorderCtr.UnVisiable();
					mMainBorderCtr.UnVisiable();
                    mPlayerInfoCtr.UnVisiable();
					mSlicedBottomCtr.UnVisiable();
					mMilitaryBorderCtr.UnVisiable();
					mHegemonyBorderCtr.UnVisiable();
					mRankCtr.Visiable();
					mRankCtr.ShowPlayerRank();
					viewManager.IsFromeRankView = true;
				break;
			// Same as RANK_VIEW, but the panel shows the guild ranking.
			case ViewManager.RANK_GUILD_VIEW:
					mAccoutBorderCtr.UnVisiable();
					mSettingBorderCtr.UnVisiable();
					mBattleBorderCtr.UnVisiable();
					mShopBorderCtr.UnVisiable();
					mLegionBorderCtr.UnVisiable();
					mArsenalBorderCtr.UnVisiable();
					mMainBorderCtr.UnVisiable();
                    mPlayerInfoCtr.UnVisiable();
					mSlicedBottomCtr.UnVisiable();
					mMilitaryBorderCtr.UnVisiable();
					mHegemonyBorderCtr.UnVisiable();
					mRankCtr.Visiable();
					mRankCtr.ShowGuildRank();
					viewManager.IsFromeRankView = true;
				break;
            // Swaps the rank panel for the player info panel. IsFromeRankView keeps the value set
            // by the rank view.
            case ViewManager.RANK_PLAYERINFO:
					mAccoutBorderCtr.UnVisiable();
					mSettingBorderCtr.UnVisiable();
					mBattleBorderCtr.UnVisiable();
					mShopBorderCtr.UnVisiable();
					mLegionBorderCtr.UnVisiable();
					mArsenalBorderCtr.UnVisiable();
					mSlicedBottomCtr.UnVisiable();
					mRankCtr.UnVisiable();
					mMainBorderCtr.UnVisiable();
					mMilitaryBorderCtr.UnVisiable();
					mHegemonyBorderCtr.UnVisiable();
                    mPlayerInfoCtr.Visiable();
				break;
			// Shows the bag panel. OnResponseUpdateBagInfo switches here once bag data arrives, if
			// this view is the next state. The arsenal panel is not hidden in this case.
			case ViewManager.BAG_VIEW://背包
				mAccoutBorderCtr.UnVisiable();
				mSettingBorderCtr.UnVisiable();
				mBattleBorderCtr.UnVisiable();
				mShopBorderCtr.UnVisiable();
				mLegionBorderCtr.UnVisiable();
				mRankCtr.UnVisiable();
                mPlayerInfoCtr.UnVisiable();
				mMilitaryBorderCtr.UnVisiable();
				mHegemonyBorderCtr.UnVisiable();
				mMainBorderCtr.UnVisiable();
				mTaskBorderCtr.UnVisiable();
				mSlicedBottomCtr.UnVisiable();
				mBagpackBorderCtr.Visiable();
				break;
			// Shows the military panel and hides the rest.
			case ViewManager.MILITARY_VIEW:
				mAccoutBorderCtr.UnVisiable();
				mSettingBorderCtr.UnVisiable();
				mBattleBorderCtr.UnVisiable();
				mShopBorderCtr.UnVisiable();
				mLegionBorderCtr.UnVisiable();
				mRankCtr.UnVisiable();
                mPlayerInfoCtr.UnVisiable();
				mHegemonyBorderCtr.UnVisiable();
				mMainBorderCtr.UnVisiable();
				mTaskBorderCtr.UnVisiable();
				mSlicedBottomCtr.UnVisiable();
				mArsenalBorderCtr.UnVisiable();
				mMilitaryBorderCtr.Visiable();
				break;
			// Shows the hegemony panel. The military panel is not hidden in this case. The ranking
			// handlers fill this panel while the view is active.
			case ViewManager.HEGEMONY_VIEW:
					mAccoutBorderCtr.UnVisiable();
					mSettingBorderCtr.UnVisiable();
					mBattleBorderCtr.UnVisiable();
					mShopBorderCtr.UnVisiable();
					mLegionBorderCtr.UnVisiable();
					mRankCtr.UnVisiable();
                    mPlayerInfoCtr.UnVisiable();
					mMainBorderCtr.UnVisiable();
					mTaskBorderCtr.UnVisiable();
					mSlicedBottomCtr.UnVisiable();
					mArsenalBorderCtr.UnVisiable();
					mHegemonyBorderCtr.Visiable();
				    break;
		}
		// Runs for every view id, including TASK_VIEW and ids with no case.
		mInfoBorderCtr.UpdateReturnView(view);
		mTaskBorderCtr.UpdateView(view);
	}

    /// <summary>
    /// 显示过绰号选择框:进入游戏时选择/删除角色时选择(离开主界面时)
    /// </summary>
    void ShowNameHeadSelectDialog()
    {
        // ViewManager.NeedShowNameSelect is a shared flag, set by OnResponseChangeName when ret is
        // 2. The dialog is built from the "CommonUI/HeadAndName" prefab, and the flag is cleared
        // after the dialog is opened so it shows once per request.
        bool toShow = ViewManager.NeedShowNameSelect;
        if (toShow)
        {
            GameObject obj = (GameObject)UnityEngine.Object.Instantiate(PrefabPool.instance.GetPrefabByKeyName("CommonUI/HeadAndName"));
            Dialog.ShowWindow(obj, true, true, DialogFadeType.FromCenter, null, false, true, null);
            ViewManager.NeedShowNameSelect = false;
        }
    }
	
//------------------------------------------------消息事件注册块------------------------------------------------

	public void OnResponseUpdateTankInfo (Msg msg, MsgRouter target)
	{
		// Handles the tank list reply. It stores the current tank type, updates the garage and
		// tank stores, and sets the current tank. It then opens SHOP_VIEW or INFO_VIEW if either
		// was queued as the next view, and refreshes whichever panel matches the current view.
		MsgUpdateTankInfo tankMsg = (MsgUpdateTankInfo)msg;
		Dialog.CloseWaiting();
		playerData.playerInfo.curtanktype = tankMsg.curtanktype;
        bool hadUpdate = tankManager.HadUpdatedInfo;
        // The garage is updated from the same tank array before tankManager replaces its own tank
        // data.
        garageManager.UpdateGaragesInfo(tankMsg.tankdata.ToArray());
		tankManager.UpdateTankDataInfo(tankMsg.tankdata.ToArray(), tankMsg.type);
		tankManager.SetCurrentTank(tankMsg.curtanktype);
		// Views queued in ViewNextState open only after this data has arrived, so the panel never
		// opens on stale tank data.
		if (viewManager.ViewNextState == ViewManager.SHOP_VIEW)
		{
				Notice.OnSwitchToView.Fire(ViewManager.SHOP_VIEW);
		}else if(viewManager.ViewNextState == ViewManager.INFO_VIEW)
		{
				Notice.OnSwitchToView.Fire(ViewManager.INFO_VIEW);
		}
		if (viewManager.ViewState == ViewManager.SHOP_VIEW) //军工厂
		{
			mArsenalBorderCtr.UpdateData(null);
		}else if(viewManager.ViewState == ViewManager.INFO_VIEW) //战车厂
		{
			// On INFO_VIEW the panel gets the tank named in the message. If no tank has that type,
			// the current tank is used instead. For example, with type 5 missing and curtanktype
			// 3, tank 3 is shown.
			TankData tempData = tankManager.GetTankByType(tankMsg.type);
			if(tempData == null)//可能是一个购买操作
			{
				tempData = tankManager.GetTankByType(tankMsg.curtanktype);
			}
			mArsenalBorderCtr.UpdateData(tempData);
		}
        else
        {
            //还在主界面
            Notice.OnSelectTankChange.Fire(0, PartType.Tank, 0);
        }
	}

	public void OnResponseUpdateBlueprintInfo (Msg msg, MsgRouter target)
	{
		// Handles the blueprint reply. If MAKE_VIEW is queued, it opens that view and redraws the
		// arsenal. If MAKE_VIEW is already showing, it passes the message to the panel and may
		// advance the strengthen tutorial.
		MsgUpdateBlueprintInfo bluePrintMsg = (MsgUpdateBlueprintInfo)msg;
		Dialog.CloseWaiting();
		tankManager.UpdateTankInfo(bluePrintMsg.blueprintdata.ToArray(), bluePrintMsg.type);
		
		if(viewManager.ViewNextState == ViewManager.MAKE_VIEW)
		{
			Notice.OnSwitchToView.Fire(ViewManager.MAKE_VIEW);
			mArsenalBorderCtr.UpdateData(null);
		}else if(viewManager.ViewState == ViewManager.MAKE_VIEW)
		{
            mArsenalBorderCtr.UpdateBlueprintInfo(bluePrintMsg);
            //开始新手引导
            if (GuideCommon.iCurrentStep == GuideCommon.STRENGTH_FIRST_MSG)
            {
                Notice.OnResponseGuildStepComplete.Fire(GuideCommon.STRENGTH_FIRST_MSG);
            }
            else if (GuideCommon.iCurrentStep == GuideCommon.STRENGTH_SECOND_MSG || GuideCommon.iCurrentStep == GuideCommon.STRENGTH_THREE_MSG)
            {
                // Reads only the first blueprint entry, so the message must carry at least one.
                // Only STRENGTH_THREE_MSG with level_damage 2 on type 1 completes a step;
                // STRENGTH_SECOND_MSG passes this check but fires nothing.
                TankBlueprintData data = bluePrintMsg.blueprintdata[0];
                if (data.level_damage == 2 && data.type == 1)
                {
                    if (GuideCommon.iCurrentStep == GuideCommon.STRENGTH_THREE_MSG)
                    {
                        Notice.OnResponseGuildStepComplete.Fire(GuideCommon.STRENGTH_THREE_MSG);
                    }
                }
            }
		}
	}

	public void OnResponseUnlockBlueprint (Msg msg, MsgRouter target)
	{
		// Only closes the waiting dialog opened for the request; no panel is refreshed here.
		MsgUnlockBlueprint unlockBPMsg = msg as MsgUnlockBlueprint;
		Dialog.CloseWaiting();
	}

	public void OnResponseMakeTank (Msg msg, MsgRouter target)
	{
		// Only closes the waiting dialog; tank data changes arrive through other messages.
		MsgMakeTank makeTankMsg = msg as MsgMakeTank;
		Dialog.CloseWaiting();
	}
	
	public void OnResponseTankTempData(Msg msg, MsgRouter target)
	{
		// Only closes the waiting dialog.
		MsgTankTempData tankDataMsg = msg as MsgTankTempData;
		Dialog.CloseWaiting();
	}

	public void OnResponseBuyTank(Msg msg, MsgRouter target)
	{
		// The waiting dialog is closed before the lookup. The tank comes from tankManager's
		// current data, and the result is passed to the arsenal panel as is, even when it is null.
		Dialog.CloseWaiting();
		MsgBuyTank buyTankMsg = (MsgBuyTank)msg;
		TankData tempData = tankManager.GetTankByType(buyTankMsg.type);
		mArsenalBorderCtr.UpdateTankTempData(tempData);
	}
	
	public void OnResponseEquipTank(Msg msg, MsgRouter target)
	{
		Dialog.CloseWaiting();
		// Only closes the waiting dialog; the current tank changes through MsgUpdateTankInfo.
		MsgEquipTank equipTankMsg = (MsgEquipTank)msg;
	}
	
	public void OnResponseSellTank(Msg msg, MsgRouter target)
	{
		Dialog.CloseWaiting();
		MsgSellTank sellTankMsg = (MsgSellTank)msg;
		// A non-empty reason marks a failed sale. Nothing is shown in that case, and the panel
		// only reacts on success.
		if(!string.IsNullOrEmpty(sellTankMsg.reason))
		{
			return;
		}
		mArsenalBorderCtr.ResponseSellTank();
	}
	
	public void OnResponseRefreshTankAttribute(Msg msg, MsgRouter target)
	{
		Dialog.CloseWaiting();
		// Closes the waiting dialog and returns on a failure reason; success takes no further
		// action here.
		MsgRefreshTankAttribute strengthTankMsg = (MsgRefreshTankAttribute)msg;
		if(!string.IsNullOrEmpty(strengthTankMsg.reason))
		{
			return;
		}
	}
	
	public void OnResponsePutTankToLibrary(Msg msg, MsgRouter target)
	{
		Dialog.CloseWaiting();
		MsgPutTankToLibrary putTankToLibraryMsg = (MsgPutTankToLibrary)msg;
		// On success the arsenal panel handles the move; a failure reason only closes the waiting
		// dialog.
		if(!string.IsNullOrEmpty(putTankToLibraryMsg.reason))
		{
			return;
		}
		mArsenalBorderCtr.OnResponsePutTankToLibrary();
	}
	
	public void OnResponseAddTankLibraryNum(Msg msg, MsgRouter target)
	{
		Dialog.CloseWaiting();
		// Same pattern: close the waiting dialog and stop on failure, with no success action here.
		MsgAddTankLibraryNum addTankLibraryNumMsg = (MsgAddTankLibraryNum)msg;
		if(!string.IsNullOrEmpty(addTankLibraryNumMsg.reason))
		{
			return;
		}
	}
	
	public void OnResponseBuyCoating(Msg msg, MsgRouter target)
	{
		Dialog.CloseWaiting();
		// Only closes the waiting dialog.
		MsgBuyCoating buyCoatingMsg = (MsgBuyCoating)msg;
	}
	
	public void OnResponseEquipCoating(Msg msg, MsgRouter target)
	{
		Dialog.CloseWaiting();
		// Only closes the waiting dialog.
		MsgEquipCoating equipCoatingMsg = (MsgEquipCoating)msg;
	}

	public void OnResponseBuySign(Msg msg, MsgRouter target)
	{
		Dialog.CloseWaiting();
		MsgBuySign buySignMsg = (MsgBuySign)msg;
		// The waiting dialog is closed first, and any failure reason ends the handler.
		if(!string.IsNullOrEmpty(buySignMsg.reason))
		{
			return;
		}
	}
	
	public void OnResponseEquipSign(Msg msg, MsgRouter target)
	{
		Dialog.CloseWaiting();
		// Same failure check as OnResponseBuySign, with no success action here.
		MsgEquipSign equipSignMsg = (MsgEquipSign)msg;
		if(!string.IsNullOrEmpty(equipSignMsg.reason))
		{
			return;
		}
	}
	
	public void OnResponseStrengthTank(Msg msg, MsgRouter target)
	{
		Dialog.CloseWaiting();
		MsgStrengthTank strengthTankMsg = (MsgStrengthTank)msg;
		// Only a successful strengthen fires OnStrengthTankPart, so listeners never see a failed
		// attempt.
		if(!string.IsNullOrEmpty(strengthTankMsg.reason))
		{
			return;
		}
        Notice.OnStrengthTankPart.Fire();
	}
	
	public void OnResponseUpdateQuestInfo(Msg msg, MsgRouter target)
	{
		// A quest update is shown at once only while the view state is MAIN_VIEW, and only that
		// branch closes the waiting dialog. Otherwise the update is stored for the NORMAL_VIEW
		// branch of UpdateView.
		MsgUpdateQuestInfo updateQuestInfo = (MsgUpdateQuestInfo)msg;
		if(viewManager.ViewState == ViewManager.MAIN_VIEW)
		{
			Dialog.CloseWaiting();
			UpdateQuestInfo(updateQuestInfo);
		}else
		{
			mUpdateQuestInfo = updateQuestInfo;
		}
	}
    /// <summary>
    /// Shows the task tip, sets TimerTicker to the server time in the message and lets the task
    /// panel handle the reward, then updates the task list one frame later.
    /// </summary>
    void UpdateQuestInfo(MsgUpdateQuestInfo updateQuestInfo)
    {
        TIPLogicControl.instance.UpdateTaskTip(updateQuestInfo, true, false);
        TimerTicker.instance.time = updateQuestInfo.time;
        mTaskBorderCtr.OnResponseReward();
        // Started by name, which allows exactly one argument, and stopped by StopAllCoroutines in
        // OnDestroy.
        StartCoroutine("InvokeUpdateQuest", updateQuestInfo);
    }

    IEnumerator InvokeUpdateQuest(MsgUpdateQuestInfo updateQuestInfo)
    {
        // Waiting until the end of the frame puts the task list update after OnResponseReward and
        // the rest of this frame's UI work.
        yield return new WaitForEndOfFrame();

        mTaskBorderCtr.UpdateTaskInfo(updateQuestInfo);
    }
	
	public void OnResponseQuestReward(Msg msg, MsgRouter target)
	{
		Dialog.CloseWaiting();
		// Closes the waiting dialog and ends on a failure reason; a success needs no local change
		// here.
		MsgGetQuestReward questRewardMsg = (MsgGetQuestReward)msg;
		if(!string.IsNullOrEmpty(questRewardMsg.reason))
		{
			return;
		}
	}
	
	public void OnResponseRefresh(Msg msg, MsgRouter target)
	{
		// Replaces the whole PlayerInfo object with the server's copy. Local edits such as
		// guild_name, apply_guild or name from other handlers are overwritten by the server
		// values.
		MsgResponseRefresh refreshMsg = (MsgResponseRefresh)msg;
		PlayerInfo plInfo = refreshMsg.data;
		playerData.playerInfo = plInfo;
		mInfoBorderCtr.UpdateData(playerData.playerInfo);
	}

	private void OnGetTutorialInfo(Msg msg, MsgRouter target)
	{
		// Passes the reply to TutorialManager. The tutorial intro is shown only if the manager
		// reports that a tutorial should play.
		MsgNewbieGuild guildInfo = msg as MsgNewbieGuild;
        TutorialManager.Instance.InitTutorial(guildInfo);
        if (TutorialManager.Instance.IsPlayTutorial)
        {
            TutorialManager.Instance.ShowTutorialBegin();
        }
	}

	private void OnResponCriticalEle (Msg msg, MsgRouter target)
	{
		// Updates player data and the info bar from the reply and sets TimerTicker to its time. It
		// then refreshes the arsenal one frame later, if the shop or make view is showing.
		MsgResponCriticalEle msgEle = msg as MsgResponCriticalEle;
		playerData.UpdateData(msgEle);
		mInfoBorderCtr.UpdateData(msgEle);
		TimerTicker.instance.time = msgEle.time;
        StartCoroutine(UpdateTankData());
    }
    IEnumerator UpdateTankData()
    {
        // The view check runs at the end of the frame, so it sees the state after this frame's
        // view changes.
        yield return new WaitForEndOfFrame();
        if (viewManager.ViewState == ViewManager.SHOP_VIEW || viewManager.ViewState == ViewManager.MAKE_VIEW)
        {
            mArsenalBorderCtr.UpdateData(null);
        }
    }

	private void OnResponseNewMail(Msg msg, MsgRouter target)
	{
		// Sets the mail indicator to the count sent by the server.
		MsgNewMail newMail = msg as MsgNewMail;
		mInfoBorderCtr.UpdateMailState(newMail.num);
	}

	private void OnResponseOffLineReward(Msg msg, MsgRouter target)
	{
		// Passes the offline reward to UICacheManager to display.
		MsgOffLineReward msgReward = msg as MsgOffLineReward;
        UICacheManager.instance.ShowOffLineReward(msgReward);
	}

	private void OnMGetMailReward(Msg msg, MsgRouter target)
	{
	}

	private void OnResponseDailySign(Msg msg, MsgRouter target)
	{
		// When today is 0, the local daily flag "Tank_3D_Dayly_Sign" is set, and
		// RequestNewbieGuild then skips the daily sign request for the rest of the day. Action 1
		// opens the daily registration dialog and action 2 opens the award dialog; any other
		// action shows nothing.
		MsgDailySign msgSign = msg as MsgDailySign;
		if (msgSign.today == 0)
		{
			LocalData.instance.SetDailyValue("Tank_3D_Dayly_Sign", true);
		}
        if (msgSign.action == 1)
        {
            UICacheManager.instance.ShowDialyRegistration(msgSign);
        }
        else if (msgSign.action == 2)
        {
            UICacheManager.instance.ShowGotAward(msgSign);
        }
	}
	
	private void OnResponseBuyEnergy(Msg msg, MsgRouter target)
	{
		Dialog.CloseWaiting();
		// Closes the waiting dialog and hands the result to UICacheManager.
		MsgBuyEnergy msgBE = msg as MsgBuyEnergy;
        UICacheManager.instance.ShowBuyEnergy(msgBE);
	}

	private void OnResponseMsgMailInfo(Msg msg, MsgRouter target)
	{
		Dialog.CloseWaiting();
		// Counts the unread mails for the indicator, then opens the mail system. For example,
		// three mails that are unread, read and unread give a count of 2.
		MsgMailInfo msgMI = msg as MsgMailInfo;
		int count = 0;
		for (int i = 0; i < msgMI.mail.Count; i++)
		{
			MailData data = msgMI.mail[i];
			if (data.state == GameUtil.MAIL_UNREAD)
			{
				count++;
			}
		}
        mInfoBorderCtr.UpdateMailState(count);

        UICacheManager.instance.ShowMailSystem(msgMI);
	}

    private void OnResponseExchangeCoin(Msg msg, MsgRouter target)
    {
        // A failure reason is shown to the player in a message box. On success, the store row is
        // looked up by the message's type, and its reward is shown as a single coin entry.
        MsgExchangeCoin msgExchangeCoin = msg as MsgExchangeCoin;
        Dialog.CloseWaiting();
        if (!string.IsNullOrEmpty(msgExchangeCoin.reason))
        {
            Dialog.ShowMessage(msgExchangeCoin.reason, StringUtil.TITLE, null, StringUtil.OK, string.Empty);
            return;
        }

        StoreConfig store = StoreConfig.ReadConfigItem(msgExchangeCoin.type);
        if (store != null)
        {
            // ShowCommonAward takes a flat list of style and amount pairs, here one pair: the coin
            // style followed by the store reward.
            BetterList<object> objs = new BetterList<object>();
            objs.Add(GameUtil.STYLE_COIN);
            objs.Add(store.Reward);
            Dialog.ShowCommonAward(objs.ToArray());
        }
    }

    private void OnResponseExchangeCode(Msg msg, MsgRouter target)
    {
        // When ret is 1, one style and amount pair is built for each positive currency. For
        // example, coin 100, gold 0 and score 5 give [COIN, 100, SCORE, 5]. UICacheManager gets
        // the reply in every case.
        MsgExchangeCode msgCode = msg as MsgExchangeCode;
        Dialog.CloseWaiting();
        if (msgCode.ret == 1)
        {
            BetterList<object> objs = new BetterList<object>();
            if (msgCode.coin > 0)         {objs.Add(GameUtil.STYLE_COIN);objs.Add(msgCode.coin);}
            if (msgCode.gold > 0)         { objs.Add(GameUtil.STYLE_GOLD); objs.Add(msgCode.gold); }
            if (msgCode.score > 0)       { objs.Add(GameUtil.STYLE_SCOPE); objs.Add(msgCode.score); }

            if (!string.IsNullOrEmpty(msgCode.extend))
            {
                // extend is JSON. When it holds "item", it must also hold "num", and both must
                // parse as integers or int.Parse throws. Only three known item ids add a pair; any
                // other item is left out.
                Dictionary<string, object> dic = Json.Deserialize(msgCode.extend) as Dictionary<string, object>;
                if (dic != null && dic.ContainsKey("item"))
                {
                    int item = int.Parse(dic["item"].ToString());
                    int itemNum = int.Parse(dic["num"].ToString());
                    switch (item)
                    {
                        case ItemConfig.ITEM_ENERGE:
                            objs.Add(GameUtil.STYLE_ENERGY); objs.Add(itemNum);
                            break;
                        case ItemConfig.ITEM_SKILL_POINT:
                            objs.Add(GameUtil.STYLE_SKILL_POINT); objs.Add(itemNum);
                            break;
                        case ItemConfig.ITEM_RELIVE_AGAIN:
                            objs.Add(GameUtil.STYLE_RELIVE_AGAIN); objs.Add(itemNum);
                            break;
                    }
                }
            }
            Dialog.ShowCommonAward(objs.ToArray());
        }

        UICacheManager.instance.OnResponseExchangeCode(msgCode);
    }
	
	void OnResponseChangeName(Msg msg ,MsgRouter target)
	{
		// New-guide players and paid renames return before anything changes. Otherwise the local
		// name is updated. When ret is 2, the name and head dialog is queued and opened; any other
		// ret completes the PLAYER_NAME_TIP tutorial step if that step is current.
		MsgChangeName msgChange = msg as MsgChangeName;
		//修改name成功
		var isNewPlayer = LocalData.instance.GetBoolValue("New_Guide_Player");
		if (isNewPlayer)
		{
			return;
		}
		if(GameUtil.NAME_MODIFY_COST > 0) //如果改名是付费的,则公告name 不做处理
        {
			return;
		}
        playerData.playerInfo.name = msgChange.newname;
        if (msgChange.ret == 2)
        {
            ViewManager.NeedShowNameSelect = true;
            ShowNameHeadSelectDialog();
        }
        else
        {
            if (GuideCommon.iCurrentStep == GuideCommon.PLAYER_NAME_TIP)
            {
                Notice.OnResponseGuildStepComplete.Fire(GuideCommon.PLAYER_NAME_TIP);
            }
        }	
	}

	private void OnRequestRefresh()
	{
		// Listener for OnRefreshLocalData. It redraws the info bar from the player info held in
		// memory, and skips the redraw while the info panel reference is null.
		if(mInfoBorderCtr != null)
		{
			mInfoBorderCtr.UpdateData(playerData.playerInfo);
		}
	}

	
	void OnResponseCreateGuild(Msg msg, MsgRouter target)
	{
		// Any failure reason shows the same generic create error. On success, the new guild is
		// cached, guild_name is set, and the legion panel switches to its guild view if it is
		// showing.
		MsgResponseCreateGuild createGuildMsg = msg as MsgResponseCreateGuild;
		Dialog.CloseWaiting();
		if(!string.IsNullOrEmpty(createGuildMsg.fail_reason))
		{
			Dialog.Alert( StringUtil.LEGION_CREATE_ERR);
			return;
		}
		LocalGuildInfo.instance.LocalGuildData = createGuildMsg.guild;
		playerData.playerInfo.guild_name = createGuildMsg.guild.name;
		if(viewManager.ViewState == ViewManager.LEGION_VIEW)
		{
			mLegionBorderCtr.UpdateView(LegionViewType.GuildView);
		}
	}

	void OnResponseSearchGuild(Msg msg, MsgRouter target)
	{
		// Search and recommend replies use the same panel method and the same SearchGuileList
		// store, so whichever reply arrives last wins. The panel is updated only on the legion
		// view, but the list is always stored.
		MsgResponseSearchGuild searchGuildMsg = msg as MsgResponseSearchGuild;
		Dialog.CloseWaiting();
		if(!string.IsNullOrEmpty(searchGuildMsg.fail_reason))
		{
			return;
		}
		if(viewManager.ViewState == ViewManager.LEGION_VIEW)
		{
			mLegionBorderCtr.OnResponseSearchGuild(searchGuildMsg.guilds.ToArray());
		}
		LocalGuildInfo.instance.SearchGuileList = searchGuildMsg.guilds;
	}
	
	void OnResponseRecommandGuild(Msg msg, MsgRouter target)
	{
		// Same handling as OnResponseSearchGuild, for the recommended guild list.
		MsgResponseRecommandGuild recommandGuildMsg = msg as MsgResponseRecommandGuild;
		Dialog.CloseWaiting();
		if(!string.IsNullOrEmpty(recommandGuildMsg.fail_reason))
		{
			return;
		}
		if(viewManager.ViewState == ViewManager.LEGION_VIEW)
		{
			mLegionBorderCtr.OnResponseSearchGuild(recommandGuildMsg.guilds.ToArray());
		}
		LocalGuildInfo.instance.SearchGuileList = recommandGuildMsg.guilds;
	}
	
	void OnResponseSetGuild(Msg msg, MsgRouter target)
	{
		// On failure, a fixed settings error is shown. On success, the cached guild is replaced
		// and the legion panel is redrawn if it is showing.
		MsgResponseSetGuild setGuildMsg = msg as MsgResponseSetGuild;
		Dialog.CloseWaiting();
		if(!string.IsNullOrEmpty(setGuildMsg.fail_reason))
		{
			Dialog.ShowMessage(StringUtil.LEGION_SET_ERR, StringUtil.TITLE, null, StringUtil.OK, string.Empty);
			return;
		}
		LocalGuildInfo.instance.LocalGuildData = setGuildMsg.guild;
		if(viewManager.ViewState == ViewManager.LEGION_VIEW)
		{
			mLegionBorderCtr.UpdateView(LegionViewType.GuildView);
		}
	}
	
	void OnResponseJoinGuild(Msg msg, MsgRouter target)
	{
		// Any failure reason records the guild name as pending in apply_guild, and the "wait for
		// accept" reason also shows a yellow alert. On success, guild_name is set and the full
		// guild data is requested, with a waiting dialog, whenever the name is non-empty; both
		// branches send the same request whatever the view.
		MsgResponseJoinGuild joinGuildMsg = msg as MsgResponseJoinGuild;
		Dialog.CloseWaiting();
		if(!string.IsNullOrEmpty(joinGuildMsg.fail_reason))
		{
			if(joinGuildMsg.fail_reason == "wait for accept")
			{
				Dialog.Alert( StringUtil.LEGION_REQUEST_WAIT, Color.yellow, AlertType.BUTTOMRIGHT, DialogFadeType.ToUp, GameUtil.LOCK_HINT_TIME);
			}
			playerData.playerInfo.apply_guild = joinGuildMsg.name;
			if(viewManager.ViewState == ViewManager.LEGION_VIEW)
			{
				mLegionBorderCtr.OnResponseJoinGuild();
			}
			return;
		}
		playerData.playerInfo.guild_name = joinGuildMsg.name;
		if(viewManager.ViewState == ViewManager.LEGION_VIEW && !string.IsNullOrEmpty(joinGuildMsg.name))
		{
			Dialog.ShowWaiting(string.Empty,GameUtil.WAITING_LOCK_TIME);
			OzTcpClient.instance.SendMsg(new MsgRequestGuildData{name = joinGuildMsg.name });
		}else if(!string.IsNullOrEmpty(joinGuildMsg.name))
		{
			Dialog.ShowWaiting(string.Empty,GameUtil.WAITING_LOCK_TIME);
			OzTcpClient.instance.SendMsg(new MsgRequestGuildData{name = joinGuildMsg.name });
		}
	}
	
	void OnResponseGuildData(Msg msg, MsgRouter target)
	{
		// The guild is cached before the failure check, so a failed reply also replaces the cached
		// data. On failure, the guild name is cleared, MAIN_VIEW is queued as the next view, and
		// LEGION_VIEW opens. On success, either the legion panel is redrawn, a queued legion view
		// is opened, or the battle team is rebuilt.
		MsgResponseGuildData guildDataMsg = msg as MsgResponseGuildData;
		Dialog.CloseWaiting();
        LocalGuildInfo.instance.LocalGuildData = guildDataMsg.guild;
		if(!string.IsNullOrEmpty(guildDataMsg.fail_reason))
		{
			viewManager.ViewNextState = ViewManager.MAIN_VIEW;
			playerData.playerInfo.guild_name = string.Empty;
			Notice.OnSwitchToView.Fire(ViewManager.LEGION_VIEW);
			return;
		}
		// Without the player's own member entry, the guild name is cleared and nothing is opened.
		if(LocalGuildInfo.instance.SelfInGuile == null) //不知道为什么，不加这个就以为会crash
		{
			playerData.playerInfo.guild_name = string.Empty;
			return;
		}
		if(viewManager.ViewState == ViewManager.LEGION_VIEW)
		{
			mLegionBorderCtr.UpdateView(LegionViewType.GuildView);
		}else if(viewManager.ViewNextState == ViewManager.LEGION_VIEW)
		{
			Notice.OnSwitchToView.Fire(ViewManager.LEGION_VIEW);
		}else if(viewManager.ViewState == ViewManager.BATTLE_VIEW)
		{
			mBattleBorderCtr.OnResponseInviteTeam();
			// If no invite list exists yet, one is created with the player as its only member, and
			// the player's id is passed as the first team id. An existing list is kept, and 0 is
			// passed instead.
			uint firstTeamId = 0;
			if(LocalGuildInfo.instance.BatterInviterList == null)
			{
				LocalGuildInfo.instance.BatterInviterList = new BetterList<GuildMember>();
				LocalGuildInfo.instance.BatterInviterList.Add(LocalGuildInfo.instance.SelfInGuile);
				firstTeamId = PlayerData.instance.playerId;
			}
			mBattleBorderCtr.OnResonseAnswerInviteTeamMember(firstTeamId);
		}
	}
	
	void OnResponseCancelGuild(Msg msg, MsgRouter target)
	{
		// On success the cached guild is dropped, a player refresh is requested to pick up the
		// server's state, and the lobby returns to the normal view.
		MsgResponseCancelGuild cancelGuildMsg = msg as MsgResponseCancelGuild;
		Dialog.CloseWaiting();
		if(!string.IsNullOrEmpty(cancelGuildMsg.fail_reason))
		{
			return;
		}
		LocalGuildInfo.instance.LocalGuildData = null;
		OzTcpClient.instance.SendMsg(new MsgRefresh());
		Notice.OnSwitchToView.Fire(ViewManager.NORMAL_VIEW);
	}

	
	void OnResponseExamineGuildApplication(Msg msg, MsgRouter target)
	{
		// After an application is examined, the full guild is reloaded by the cached guild's name,
		// so LocalGuildData must be set at this point.
		MsgResponseExamineGuildApplication examineGuildApplicationMsg = msg as MsgResponseExamineGuildApplication;
		Dialog.CloseWaiting();
		if(!string.IsNullOrEmpty(examineGuildApplicationMsg.fail_reason))
		{
			return;
		}
		Dialog.ShowWaiting(string.Empty,GameUtil.WAITING_LOCK_TIME);
		OzTcpClient.instance.SendMsg(new MsgRequestGuildData{name = LocalGuildInfo.instance.LocalGuildData.name });
	}

	void OnResponseGuildApplication(Msg msg, MsgRouter target)
	{
		// Accepted with LEGION_VIEW queued: store the guild name, request guild data and stop.
		// Accepted otherwise: request a refresh and show an acceptance alert. Refused: show a
		// refusal alert, clear apply_guild, and open LEGION_VIEW if it is queued. Any state other
		// than refused, including accepted without a queued view, also opens LEGION_VIEW when it
		// is queued.
		MsgResponseGuildApplication respnseGAMsg = msg as MsgResponseGuildApplication;
		Dialog.CloseWaiting();
		//同意
		if(respnseGAMsg.state == (uint)(LocalGuildInfo.ApplicationState.Accepted))
		{
			//添加申请进入军团
			if(ViewManager.instance.ViewNextState == ViewManager.LEGION_VIEW)
			{
				Dialog.ShowWaiting(string.Empty,GameUtil.WAITING_LOCK_TIME);
				playerData.playerInfo.guild_name = respnseGAMsg.name;
				OzTcpClient.instance.SendMsg(new MsgRequestGuildData{name = respnseGAMsg.name});
				return;
			}else
			{
				OzTcpClient.instance.SendMsg(new MsgRefresh());
				Dialog.Alert(string.Format(StringUtil.RESPONSE_JION, StringUtil.LEGION_ACCEPT));
			}
		}
		if(respnseGAMsg.state == (uint)(LocalGuildInfo.ApplicationState.Refused))
		{
			Dialog.Alert(string.Format(StringUtil.RESPONSE_JION, StringUtil.LEFION_REFUSE));
			playerData.playerInfo.apply_guild = string.Empty;
			if(ViewManager.instance.ViewNextState == ViewManager.LEGION_VIEW)
			{
				Notice.OnSwitchToView.Fire(ViewManager.LEGION_VIEW);
			}
		}else
		{
			if(ViewManager.instance.ViewNextState == ViewManager.LEGION_VIEW)
			{
				Notice.OnSwitchToView.Fire(ViewManager.LEGION_VIEW);
			}
		}
	}
	
	void OnResponseSetGuildMember(Msg msg, MsgRouter target)
	{
		// After a member change, the guild data is requested again by the cached guild name,
		// behind a new waiting dialog.
		MsgResponseSetGuildMember respnseGSMMsg = msg as MsgResponseSetGuildMember;
		Dialog.CloseWaiting();
		Dialog.ShowWaiting(string.Empty,GameUtil.WAITING_LOCK_TIME);
		OzTcpClient.instance.SendMsg(new MsgRequestGuildData{name = LocalGuildInfo.instance.LocalGuildData.name });
	}

	void OnResponseNotifyInviteTeamMember(Msg msg, MsgRouter target)
	{
		// Passes the incoming team invite straight to the battle panel.
		MsgNotifyInviteTeamMember respnseNITMMsg = msg as MsgNotifyInviteTeamMember;
		mBattleBorderCtr.OnNotifyInviteTeamMember(respnseNITMMsg);
	}
	
	void OnResponseNotifyAnswerInviteTeamMember(Msg msg, MsgRouter target)
	{
		MsgNotifyAnswerInviteTeamMember respnseNSITMMsg = msg as MsgNotifyAnswerInviteTeamMember;
		// Answers are handled only while an invite list exists. An answer of 1 adds that guild
		// member if not already listed and redraws the team with first id 0; other answers change
		// nothing.
		Dialog.CloseWaiting();
		
		if(LocalGuildInfo.instance.BatterInviterList != null)
		{
			if(respnseNSITMMsg.answer == 1)
			{
				GuildMember member = LocalGuildInfo.instance.SearchGuildMember(respnseNSITMMsg.guest_id);
				if(!LocalGuildInfo.instance.BatterInviterList.Contains(member))
				{
					LocalGuildInfo.instance.BatterInviterList.Add(member);
				}
				GameUtil.Log(respnseNSITMMsg.guest_id+" answer:"+respnseNSITMMsg.answer);
				mBattleBorderCtr.OnResonseAnswerInviteTeamMember(0);
			}
		}
		
	}
	
	void OnResponseNotifyInviteList(Msg msg, MsgRouter target)
	{
		// Rebuilds the team from the server's id list. Ids that are not found among guild members,
		// and duplicates, are skipped. The first id in the list is passed to the panel, or 0 if
		// the list is empty. For example, team_id [12, 7] gives first id 12. The battle view opens
		// first if it is not already showing.
		MsgNotifyInviteList inviteListInfo = msg as MsgNotifyInviteList;
		Dialog.CloseWaiting();
		LocalGuildInfo localGuidldInfo = LocalGuildInfo.instance;
		if(inviteListInfo != null)
		{
			if(inviteListInfo.team_id != null)
			{
				uint teamIndex = 0;
				if(localGuidldInfo.BatterInviterList == null)
				{
					localGuidldInfo.BatterInviterList = new BetterList<GuildMember>();
				}
				// Cleared before filling, so the list always mirrors the latest server order
				// rather than adding to old entries.
				localGuidldInfo.BatterInviterList.Clear();
				foreach(uint id in inviteListInfo.team_id)
				{
					teamIndex = id;
					GuildMember member = LocalGuildInfo.instance.SearchGuildMember(teamIndex);
                    if (member != null && !localGuidldInfo.BatterInviterList.Contains(member))
                    {
						localGuidldInfo.BatterInviterList.Add(member);
					}
				}
				uint firstTeamId = 0;
				
				if(inviteListInfo.team_id != null && inviteListInfo.team_id.Count>0)
				{
					firstTeamId = inviteListInfo.team_id[0];
				}
				if(viewManager.ViewState != ViewManager.BATTLE_VIEW)
				{
					Notice.OnSwitchToView.Fire(ViewManager.BATTLE_VIEW);
				}
				mBattleBorderCtr.OnResonseAnswerInviteTeamMember(firstTeamId);
			}
		}
	}

	void OnResponseResponseQuitTeam(Msg msg, MsgRouter target)
	{
		// Quitting and being kicked are handled the same way: the battle panel is reset and the
		// stored team info is cleared.
		MsgResponseQuitTeam responseQuitTeamMsg = msg as MsgResponseQuitTeam;
		Dialog.CloseWaiting();
		mBattleBorderCtr.OnResponseResponseQuitTeam();
		LocalGuildInfo.instance.ClearBattleTeamInfo();
	}
	
	void OnResponseNotifyKickTeamMember(Msg msg, MsgRouter target)
	{
		// Same reset as OnResponseResponseQuitTeam.
		MsgNotifyKickTeamMember responseKickMsg = msg as MsgNotifyKickTeamMember;
		Dialog.CloseWaiting();
		mBattleBorderCtr.OnResponseResponseQuitTeam();
		LocalGuildInfo.instance.ClearBattleTeamInfo();
	}

	void OnResponseUpdateBagInfo(Msg msg, MsgRouter target)
	{
		// Stores the bag data, tells listeners through OnBagDataRefresh, and opens BAG_VIEW if it
		// was queued as the next view.
		MsgUpdateBagInfo updateBagInfoMsg = msg as MsgUpdateBagInfo;
		Dialog.CloseWaiting();
		playerData.playerBagInfo = updateBagInfoMsg.bagdata;
		Notice.OnBagDataRefresh.Fire();
		if(viewManager.ViewNextState == ViewManager.BAG_VIEW)
		{
			Notice.OnSwitchToView.Fire(ViewManager.BAG_VIEW);
		}
	}
	
	void OnResponseBlueprintProgress(Msg msg, MsgRouter target)
	{
		// Updates garage blueprint progress and unlocked tanks, then redraws the arsenal only when
		// the shop view is showing.
		MsgBlueprintProgress blueprintMsg = msg as MsgBlueprintProgress;
		Dialog.CloseWaiting();
        garageManager.UpdateBlueprintProgress(blueprintMsg.progress_data.ToArray(), blueprintMsg.unlock_tank.ToArray());
		if (viewManager.ViewState == ViewManager.SHOP_VIEW) //军工厂
		{
			mArsenalBorderCtr.UpdateData(null);
		}
	}
	
	void OnResponseCommonList(Msg msg, MsgRouter target)
	{
		Dialog.CloseWaiting();
		// The ranking list always goes to the hegemony panel, whatever the current view.
		MsgResponseCommonList commonListMsg = msg as MsgResponseCommonList;
		mHegemonyBorderCtr.UpdateHegemonyRankList(commonListMsg);
	}
	
	void OnResponseCommonListSummary(Msg msg, MsgRouter target)
	{
		Dialog.CloseWaiting();
		// Only applied on the hegemony view. A summary that belongs to another player is shown as
		// is. Otherwise, data that belongs to this player is shown. Any other combination leaves
		// the panel unchanged.
		MsgResponseCommonListSummary commonListSmapleMsg = msg as MsgResponseCommonListSummary;
		if(viewManager.ViewState == ViewManager.HEGEMONY_VIEW)
		{
			if(commonListSmapleMsg.summary != null && commonListSmapleMsg.summary.playerid != playerData.playerInfo.playerid)
			{
				mHegemonyBorderCtr.UpdateHegemonyRank(commonListSmapleMsg.summary);
			}else if(commonListSmapleMsg.data != null
				&& commonListSmapleMsg.data.playerid == playerData.playerInfo.playerid)
			{
				mHegemonyBorderCtr.UpdateHegemonyRank(commonListSmapleMsg.data);
			}
		}
	}
	
	void OnResponseEnrollToMatch(Msg msg, MsgRouter target)
	{
		Dialog.CloseWaiting();
		// Only an enroll id equal to HegemonyViewType.Match is passed to the hegemony panel; other
		// ids are ignored after the waiting dialog closes.
		MsgEnrollToMatch enrollToMatchMsg = msg as MsgEnrollToMatch;
		uint enrollId = enrollToMatchMsg.enrollid;
		switch(enrollId)
		{
		case (uint)(HegemonyViewType.Match):
			mHegemonyBorderCtr.OnResponseEnrollToMatch(enrollToMatchMsg);
			break;
		}
	}
	
	void OnResponseEnterOrNotToMatch(Msg msg, MsgRouter target)
	{
		Dialog.CloseWaiting();
		// Closes the waiting dialog and passes the reply to the hegemony panel.
		MsgEnterOrNotToMatch enterOrNotToMatchMsg = msg as MsgEnterOrNotToMatch;
		mHegemonyBorderCtr.OnResponseEnterOrNotToMatch(enterOrNotToMatchMsg);
	}
	
	
	
	void OnUpdateShopView(bool view)
	{
		// Listener for OnShowShopView. It records the flag in ViewManager and shows or hides the
		// shop panel, without going through UpdateView.
		viewManager.IsShopView = view;
		if(view)
		{
			mShopBorderCtr.Visiable();
		}else
		{
			mShopBorderCtr.UnVisiable();
		}
	}

//------------------------------------------------消息事件注册块------------------------------------------------

	private void AddMessageListener()
	{
		// Each AddMessageListener here has a matching RemoveMessageListener in
		// RemoveMessageListener. A new handler must be added to both lists, or it stays registered
		// after this object is destroyed.
		OzTcpClient.instance.AddMessageListener<MsgUpdateTankInfo>(OnResponseUpdateTankInfo);
		OzTcpClient.instance.AddMessageListener<MsgUpdateBlueprintInfo>(OnResponseUpdateBlueprintInfo);
		OzTcpClient.instance.AddMessageListener<MsgUnlockBlueprint>(OnResponseUnlockBlueprint);
		OzTcpClient.instance.AddMessageListener<MsgMakeTank>(OnResponseMakeTank);
		OzTcpClient.instance.AddMessageListener<MsgTankTempData>(OnResponseTankTempData);
		OzTcpClient.instance.AddMessageListener<MsgEquipTank>(OnResponseEquipTank);
		OzTcpClient.instance.AddMessageListener<MsgSellTank>(OnResponseSellTank);
		OzTcpClient.instance.AddMessageListener<MsgRefreshTankAttribute>(OnResponseRefreshTankAttribute);
		OzTcpClient.instance.AddMessageListener<MsgPutTankToLibrary>(OnResponsePutTankToLibrary);
		OzTcpClient.instance.AddMessageListener<MsgAddTankLibraryNum>(OnResponseAddTankLibraryNum);
		OzTcpClient.instance.AddMessageListener<MsgBuyTank>(OnResponseBuyTank);
		OzTcpClient.instance.AddMessageListener<MsgBuyCoating>(OnResponseBuyCoating);
		OzTcpClient.instance.AddMessageListener<MsgEquipCoating>(OnResponseEquipCoating);
		OzTcpClient.instance.AddMessageListener<MsgBuySign>(OnResponseBuySign);
		OzTcpClient.instance.AddMessageListener<MsgEquipSign>(OnResponseEquipSign);
		OzTcpClient.instance.AddMessageListener<MsgUpdateQuestInfo>(OnResponseUpdateQuestInfo);
		OzTcpClient.instance.AddMessageListener<MsgGetQuestReward>(OnResponseQuestReward);
		OzTcpClient.instance.AddMessageListener<MsgResponseRefresh>(OnResponseRefresh);
        OzTcpClient.instance.AddMessageListener<MsgNewbieGuild>(OnGetTutorialInfo);
		OzTcpClient.instance.AddMessageListener<MsgResponCriticalEle>(OnResponCriticalEle);
		OzTcpClient.instance.AddMessageListener<MsgNewMail>(OnResponseNewMail);
		OzTcpClient.instance.AddMessageListener<MsgGetMailReward>(OnMGetMailReward);
		OzTcpClient.instance.AddMessageListener<MsgOffLineReward>(OnResponseOffLineReward);
		OzTcpClient.instance.AddMessageListener<MsgDailySign>(OnResponseDailySign);
		OzTcpClient.instance.AddMessageListener<MsgBuyEnergy>(OnResponseBuyEnergy);
		OzTcpClient.instance.AddMessageListener<MsgChangeName>(OnResponseChangeName);
		OzTcpClient.instance.AddMessageListener<MsgMailInfo>(OnResponseMsgMailInfo);
        OzTcpClient.instance.AddMessageListener<MsgExchangeCoin>(OnResponseExchangeCoin);
		OzTcpClient.instance.AddMessageListener<MsgExchangeCode>(OnResponseExchangeCode);
        //公会消息
		OzTcpClient.instance.AddMessageListener<MsgResponseCreateGuild>(OnResponseCreateGuild);
		OzTcpClient.instance.AddMessageListener<MsgResponseSearchGuild>(OnResponseSearchGuild);
		OzTcpClient.instance.AddMessageListener<MsgResponseSetGuild>(OnResponseSetGuild);
		OzTcpClient.instance.AddMessageListener<MsgResponseJoinGuild>(OnResponseJoinGuild);
		OzTcpClient.instance.AddMessageListener<MsgResponseGuildData>(OnResponseGuildData);
		OzTcpClient.instance.AddMessageListener<MsgResponseCancelGuild>(OnResponseCancelGuild);
		OzTcpClient.instance.AddMessageListener<MsgResponseExamineGuildApplication>(OnResponseExamineGuildApplication);
		OzTcpClient.instance.AddMessageListener<MsgResponseGuildApplication>(OnResponseGuildApplication);
		OzTcpClient.instance.AddMessageListener<MsgResponseSetGuildMember>(OnResponseSetGuildMember);
		OzTcpClient.instance.AddMessageListener<MsgResponseRecommandGuild>(OnResponseRecommandGuild);
		OzTcpClient.instance.AddMessageListener<MsgNotifyInviteTeamMember>(OnResponseNotifyInviteTeamMember);
		OzTcpClient.instance.AddMessageListener<MsgNotifyAnswerInviteTeamMember>(OnResponseNotifyAnswerInviteTeamMember);
		OzTcpClient.instance.AddMessageListener<MsgNotifyInviteList>(OnResponseNotifyInviteList);
		OzTcpClient.instance.AddMessageListener<MsgResponseQuitTeam>(OnResponseResponseQuitTeam);
		OzTcpClient.instance.AddMessageListener<MsgNotifyKickTeamMember>(OnResponseNotifyKickTeamMember);
		OzTcpClient.instance.AddMessageListener<MsgUpdateBagInfo>(OnResponseUpdateBagInfo);
		OzTcpClient.instance.AddMessageListener<MsgBlueprintProgress>(OnResponseBlueprintProgress);
        OzTcpClient.instance.AddMessageListener<MsgResponseCommonList>(OnResponseCommonList);
        OzTcpClient.instance.AddMessageListener<MsgResponseCommonListSummary>(OnResponseCommonListSummary);		
		OzTcpClient.instance.AddMessageListener<MsgEnrollToMatch>(OnResponseEnrollToMatch);
		OzTcpClient.instance.AddMessageListener<MsgEnterOrNotToMatch>(OnResponseEnterOrNotToMatch);
		

        #region 全局监听
        // Global Notice listeners, released in RemoveMessageListener with Release.
        Notice.OnRefreshLocalData.Listen(OnRequestRefresh);
		Notice.OnShowShopView.Listen(OnUpdateShopView);
        #endregion
	}
	
	private void RemoveMessageListener()
	{
		// Mirrors AddMessageListener entry for entry, with the same message types and the same
		// handlers.
		OzTcpClient.instance.RemoveMessageListener<MsgUpdateTankInfo>(OnResponseUpdateTankInfo);
		OzTcpClient.instance.RemoveMessageListener<MsgUpdateBlueprintInfo>(OnResponseUpdateBlueprintInfo);
		OzTcpClient.instance.RemoveMessageListener<MsgUnlockBlueprint>(OnResponseUnlockBlueprint);
		OzTcpClient.instance.RemoveMessageListener<MsgMakeTank>(OnResponseMakeTank);
		OzTcpClient.instance.RemoveMessageListener<MsgTankTempData>(OnResponseTankTempData);
		OzTcpClient.instance.RemoveMessageListener<MsgEquipTank>(OnResponseEquipTank);
		OzTcpClient.instance.RemoveMessageListener<MsgSellTank>(OnResponseSellTank);
		OzTcpClient.instance.RemoveMessageListener<MsgRefreshTankAttribute>(OnResponseRefreshTankAttribute);
		OzTcpClient.instance.RemoveMessageListener<MsgPutTankToLibrary>(OnResponsePutTankToLibrary);
		OzTcpClient.instance.RemoveMessageListener<MsgAddTankLibraryNum>(OnResponseAddTankLibraryNum);
		OzTcpClient.instance.RemoveMessageListener<MsgBuyTank>(OnResponseBuyTank);
		OzTcpClient.instance.RemoveMessageListener<MsgBuyCoating>(OnResponseBuyCoating);
		OzTcpClient.instance.RemoveMessageListener<MsgEquipCoating>(OnResponseEquipCoating);
		OzTcpClient.instance.RemoveMessageListener<MsgBuySign>(OnResponseBuySign);
		OzTcpClient.instance.RemoveMessageListener<MsgEquipSign>(OnResponseEquipSign);
		OzTcpClient.instance.RemoveMessageListener<MsgUpdateQuestInfo>(OnResponseUpdateQuestInfo);
		OzTcpClient.instance.RemoveMessageListener<MsgGetQuestReward>(OnResponseQuestReward);
		OzTcpClient.instance.RemoveMessageListener<MsgResponseRefresh>(OnResponseRefresh);
        OzTcpClient.instance.RemoveMessageListener<MsgNewbieGuild>(OnGetTutorialInfo);
		OzTcpClient.instance.RemoveMessageListener<MsgResponCriticalEle>(OnResponCriticalEle);
		OzTcpClient.instance.RemoveMessageListener<MsgNewMail>(OnResponseNewMail);
		OzTcpClient.instance.RemoveMessageListener<MsgGetMailReward>(OnMGetMailReward);
		OzTcpClient.instance.RemoveMessageListener<MsgOffLineReward>(OnResponseOffLineReward);
		OzTcpClient.instance.RemoveMessageListener<MsgDailySign>(OnResponseDailySign);
		OzTcpClient.instance.RemoveMessageListener<MsgBuyEnergy>(OnResponseBuyEnergy);
		OzTcpClient.instance.RemoveMessageListener<MsgChangeName>(OnResponseChangeName);
		OzTcpClient.instance.RemoveMessageListener<MsgMailInfo>(OnResponseMsgMailInfo);
        OzTcpClient.instance.RemoveMessageListener<MsgExchangeCoin>(OnResponseExchangeCoin);
		OzTcpClient.instance.RemoveMessageListener<MsgExchangeCode>(OnResponseExchangeCode);
        //公会消息
		OzTcpClient.instance.RemoveMessageListener<MsgResponseCreateGuild>(OnResponseCreateGuild);
		OzTcpClient.instance.RemoveMessageListener<MsgResponseSearchGuild>(OnResponseSearchGuild);
		OzTcpClient.instance.RemoveMessageListener<MsgResponseSetGuild>(OnResponseSetGuild);
		OzTcpClient.instance.RemoveMessageListener<MsgResponseJoinGuild>(OnResponseJoinGuild);
		OzTcpClient.instance.RemoveMessageListener<MsgResponseGuildData>(OnResponseGuildData);
		OzTcpClient.instance.RemoveMessageListener<MsgResponseCancelGuild>(OnResponseCancelGuild);
		OzTcpClient.instance.RemoveMessageListener<MsgResponseExamineGuildApplication>(OnResponseExamineGuildApplication);
		OzTcpClient.instance.RemoveMessageListener<MsgResponseGuildApplication>(OnResponseGuildApplication);
		OzTcpClient.instance.RemoveMessageListener<MsgResponseSetGuildMember>(OnResponseSetGuildMember);
		OzTcpClient.instance.RemoveMessageListener<MsgResponseRecommandGuild>(OnResponseRecommandGuild);
		OzTcpClient.instance.RemoveMessageListener<MsgNotifyInviteTeamMember>(OnResponseNotifyInviteTeamMember);
		OzTcpClient.instance.RemoveMessageListener<MsgNotifyAnswerInviteTeamMember>(OnResponseNotifyAnswerInviteTeamMember);
		OzTcpClient.instance.RemoveMessageListener<MsgNotifyInviteList>(OnResponseNotifyInviteList);
		OzTcpClient.instance.RemoveMessageListener<MsgResponseQuitTeam>(OnResponseResponseQuitTeam);
		OzTcpClient.instance.RemoveMessageListener<MsgNotifyKickTeamMember>(OnResponseNotifyKickTeamMember);
		OzTcpClient.instance.RemoveMessageListener<MsgUpdateBagInfo>(OnResponseUpdateBagInfo);
		OzTcpClient.instance.RemoveMessageListener<MsgBlueprintProgress>(OnResponseBlueprintProgress);
		OzTcpClient.instance.RemoveMessageListener<MsgResponseCommonList>(OnResponseCommonList);
		OzTcpClient.instance.RemoveMessageListener<MsgResponseCommonListSummary>(OnResponseCommonListSummary);
		OzTcpClient.instance.RemoveMessageListener<MsgEnrollToMatch>(OnResponseEnrollToMatch);
		OzTcpClient.instance.RemoveMessageListener<MsgEnterOrNotToMatch>(OnResponseEnterOrNotToMatch);

        #region 全局停听
        // Releases the two Notice listeners added at the end of AddMessageListener.
        Notice.OnRefreshLocalData.Release(OnRequestRefresh);
		Notice.OnShowShopView.Release(OnUpdateShopView);
        #endregion

	}
	
	/// <summary>
	/// Checks three local flags in order. If NewGuild is unset, tutorial info is requested and
	/// OnGetTutorialInfo handles the reply. If "New_Guide_Player" is unset, the new-player guide
	/// starts and the daily sign check is skipped. Otherwise, if today's "Tank_3D_Dayly_Sign" flag
	/// is unset, a daily sign request is sent, and OnResponseDailySign sets that flag when the
	/// reply's today field is 0.
	/// </summary>
	private void RequestNewbieGuild()
	{
		var isNewGuild = LocalData.instance.GetBoolValue(LocalData.DataType.NewGuild);
		if (!isNewGuild)
		{
			OzTcpClient.instance.SendMsg(new MsgNewbieGuild { action = 1 });
		}
		isNewGuild = LocalData.instance.GetBoolValue("New_Guide_Player");
		if(!isNewGuild)
		{
			NewPlayerGuideManager.instance.OnRequestStartStep();
			return;
		}
		isNewGuild = LocalData.instance.GetDaylyValue("Tank_3D_Dayly_Sign");
		if(!isNewGuild)
		{
			OzTcpClient.instance.SendMsg(new MsgDailySign{action =1});
		}
	}

    void OnGUI()
    {
    }
}
