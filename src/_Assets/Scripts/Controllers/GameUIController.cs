/*
 * Drives the in-battle HUD: it fills the name, coin, diamond, score, HP bar and remaining-time
 * labels from PlayerData and DungeonManager, and pops up dialogs and effects for game start, hits,
 * kills, death, rank, exit and game over. Start attaches handlers to this class's static delegates
 * and to events on TankController, DungeonManager and CameraSmoothFollow, and OnDestroy detaches
 * the same handlers, so other code triggers HUD effects by invoking those delegates. Update runs
 * the timed parts each frame: the fading hurt overlay, the reborn countdown, the hit-direction
 * arrow, the eased HP bar and a once-per-second label refresh. Boolean flags and stored panel
 * references keep each dialog from opening twice and are cleared in the dialogs' close callbacks.
 */
using UnityEngine;
using UnityOzNet;
using OzNet;
using OzNet.Client;
using game_common.net_msg;
using game_common.Data;

public class GameUIController : MonoBehaviour
{
	public delegate void MainPlayerReceive(uint attackerID);
	/// <summary>
	/// Static, so code raising it needs no instance of this class; Start adds ShowBeHitDirectory to
	/// it and OnDestroy removes it.
	/// </summary>
	public static MainPlayerReceive OnMainPlayerReceive;

	public delegate void MainPlayerKill(uint count ,uint score, uint hitTankID);
	/// <summary>
	/// Handled by ShowKillEffectHandler, which uses count to pick a DestroyCountPfb entry; score
	/// and the tank ID are passed on but not read.
	/// </summary>
	public static MainPlayerKill ShowKillEffect;

	public delegate void HittedEffect(Vector3 pos, uint hitType, bool playSound);
	/// <summary>
	/// Handled by onHittedEffect, which shows text only for the critical and dodge hit types.
	/// </summary>
	public static HittedEffect ShowHittedEffect;

	public delegate void MainPlayerDeadNotify(string hitManName);
	/// <summary>
	/// Handled by mainPlayerDeadHandler, which shows the killer's name and starts a five-second
	/// reborn countdown.
	/// </summary>
	public static MainPlayerDeadNotify OnMainPlayerDead;

	public GameObject EnemyHpBarPfb = null;
	public GameObject ExitBattleDialogPfb = null;
	public GameObject RankDialogPfb;
	[SerializeField]
	private GameObject RankTeamDialogPfb;

	public GameObject MainPlayerDeadDialogPfb;
	[SerializeField]
	private GameObject MainPlayerDeadTeamDialogPfb;
	public GameObject GameOverDialogPfb;
	[SerializeField]
	private GameObject GameOverTeamDialogPfb;
	[SerializeField]
	private GameObject GameStartMeleeEffectPfb;
	[SerializeField]
	private GameObject GameStartTeamEffectPfb;
	[SerializeField]
	private Transform mHpContainer = null;
	[SerializeField]
	private GameObject[] DestroyCountPfb ;

	[SerializeField]
	private GameObject mSniperObj;
	[SerializeField]
	private GameObject mSniperButton;
	[SerializeField]
	private GameObject mSniperExitButton;
	
	[SerializeField]
	private GameObject mHitSprite;
	[SerializeField]
	private UILabel mHitManName;
	[SerializeField]
	private UILabel mRebornTimerText;

	public UILabel mPlayerName;	// 玩家名
	public UISprite mHpBar;		// 血条
	public UILabel mRemainTime; //剩余时间

	public UILabel mGoldNum;	// 金币数量
	public UILabel mDiamondNum;	// 钻石数量
	public UILabel mScoreNum;	// 分数

	public GameObject mBeHitDirectory;	// 被击方向
	
	/// <summary>
	/// Overlay faded out by HurtAnimation; the fields below hold its one-second duration, an on
	/// flag and the countdown, then the hit-direction state: whether the arrow shows, the attacker
	/// ID and how long the arrow has been up.
	/// </summary>
	public UISprite mHurtSprite;			// 受伤流血动画精灵
	/// 流血动画时间
	private float mHurtAnimTime = 1.0f;
	
	/// 是否播放流血动画
	private bool mIsHurtAnim = false;
	/// 流血动画计时器
	private float mHurtAnimTimer = 0.0f;	
	
	// 血槽朝向
	private bool isShowDirectory = false;

	// 施术者Instance ID
	private uint attackerID;

	// 显示方向计时器
	private float showDirectoryTimer = 0.0f;
	
	/// <summary>
	/// Stops a second press from stacking another exit dialog; cleared in that dialog's close
	/// callback.
	/// </summary>
	private bool isShowExitDialog = false;
	/// <summary>
	/// Also read by ShowMainPlayerDeadDialog, so a death after game over opens no death dialog.
	/// </summary>
	private bool isShowGameOverDialog = false;

	/// <summary>
	/// Non-null while the rank dialog is open; ShowRankDialog uses it to close the dialog instead
	/// of opening another.
	/// </summary>
	private CustomWindow mRankPanel ;
	/// <summary>
	/// Set when the death dialog opens and cleared by ClearMainPlayerDeadDialog, so it doubles as
	/// an is-open flag.
	/// </summary>
	private CustomWindow mMainPlayerDeadPanel ;
	

	/// <summary>
	/// Countdown state started by mainPlayerDeadHandler and reset by OnMainPlayerReborn.
	/// </summary>
	private bool mIsReborn = false;
	private float mRebornTimer = 0.0f;

	/// <summary>
	/// Seconds gathered toward the next refresh in UpdatePlayerInfo.
	/// </summary>
	private float mInterval = 0.0f;
	/// <summary>
	/// Makes the end-of-game notice fire only once per instance once twenty seconds or fewer
	/// remain.
	/// </summary>
	private bool mIsEndNotice = false;

	void Start () 
	{
		// Seeds the labels from stored player info; UpdatePlayerInfo later overwrites the coin and
		// diamond labels from dungeon data.
		if ( PlayerData.instance.playerInfo != null )
		{
			mPlayerName.text = PlayerData.instance.playerInfo.name;
			mGoldNum.text = PlayerData.instance.playerInfo.coinnum.ToString();
			mDiamondNum.text = PlayerData.instance.playerInfo.goldnum.ToString();
		}

		// Puts the arrow, hurt overlay and sniper widgets into their idle state before any event
		// can arrive.
		HideDirectory();

		mHurtSprite.gameObject.SetActive(false);

		OnCameraModelChange(false);

		// Each += here has a matching -= in OnDestroy; these static and external events outlive
		// this object, so a handler left attached would call into a destroyed component.
		OnMainPlayerReceive += ShowBeHitDirectory;
		TankController.OnMainPlayerStateChange += ShowMainPlayerDeadDialog;	
		ShowKillEffect += ShowKillEffectHandler;
		DungeonManager.GameOverHandler += GameOverHandler;
		ShowHittedEffect += onHittedEffect;
		CameraSmoothFollow.OnCameraModelChange += OnCameraModelChange;
		OnMainPlayerDead += mainPlayerDeadHandler;
	}

	void OnDestroy()
	{
		OnMainPlayerReceive -= ShowBeHitDirectory;
		TankController.OnMainPlayerStateChange -= ShowMainPlayerDeadDialog;	
		ShowKillEffect -= ShowKillEffectHandler;
		DungeonManager.GameOverHandler -= GameOverHandler;
		ShowHittedEffect -= onHittedEffect;
		CameraSmoothFollow.OnCameraModelChange -= OnCameraModelChange;
		OnMainPlayerDead -= mainPlayerDeadHandler;
	}

	private void mainPlayerDeadHandler(string hitManName)
	{
		mHitSprite.SetActive(true);
		mHitManName.text = string.Format(StringUtil.KILLED, hitManName);
		mRebornTimer = 5.0f;
		mIsReborn = true;
	}

	private void MainPlayerRebornHandler(float deltaTime)
	{
		if( mIsReborn )
		{
			mRebornTimer -= Time.deltaTime;
			if (mRebornTimer > 0.0f)
			{
				// CeilToInt rounds remaining time up to whole seconds, e.g. 4.2 shows 5 and 0.3
				// shows 1; only 0 or less shows the zero text.
				mRebornTimerText.text = string.Format(StringUtil.REBORN_TIMER, Mathf.CeilToInt(mRebornTimer));
			}
			else
			{
				mRebornTimerText.text = StringUtil.ZERO;
			}
		}
	}

	/// <summary>
	/// Called for any tank state other than dead; hides the killer banner and stops the countdown.
	/// </summary>
	private void OnMainPlayerReborn()
	{
		mHitSprite.SetActive(false);

		mIsReborn = false;
		mRebornTimer = 0.0f;
	}

	private void onHittedEffect(Vector3 pos, uint hitType, bool playSound)
	{
		GameObject effectObject = null;
		// Effects come from PoolManager; any other hit type leaves effectObject null and nothing
		// is shown.
		if(hitType == GameUtil.HIT_TYPE_CRITICAL)
		{
			effectObject = PoolManager.Instance.SpawnObject(PoolObjectType.CriticalText);
			CriticalTextController effectCtl = effectObject.GetComponent<CriticalTextController>();
			effectCtl.Show();
		}
		else if(hitType == GameUtil.HIT_TYPE_DODGE)
		{
			effectObject = PoolManager.Instance.SpawnObject(PoolObjectType.DodgeText);
			DodgeTextController effectCtl = effectObject.GetComponent<DodgeTextController>();
			effectCtl.Show(playSound);
		}
		
		if(effectObject != null)
		{
			// Reparents under the HP container so the text draws with the HP bars, then places it
			// at the hit's world position.
			NGUITools.AddChild(mHpContainer.gameObject, effectObject.transform);
			effectObject.SetActive(true);
			effectObject.transform.position = pos;
		}
	}
		 
	public void PlayGameStart()
	{
		GameObject obj = null;
		// Only melee and team battles have an intro effect; for other types obj stays null and the
		// method returns.
		if( DungeonManager.instance.BattleType == BattleType.MELEE )
		{
			obj = Instantiate(GameStartMeleeEffectPfb) as GameObject;
		}
		else if( DungeonManager.instance.BattleType == BattleType.TEAM )
		{
			obj = Instantiate(GameStartTeamEffectPfb) as GameObject;
		}
		
		if(obj == null)
		{
			return;
		}
		
		obj.transform.localPosition = Vector3.zero;
		obj.transform.localScale = Vector3.one;
		
		GameCutInEffectController gameCutInEffectCtrl = obj.GetComponent<GameCutInEffectController>();
		gameCutInEffectCtrl.Play(null);
		
		Dialog.PopUp(obj);
	}

	private void GameOverHandler() 
	{
		// Ignores a repeated game-over event; the close callback clears the flag and sends the
		// leave request whatever state the dialog closes with.
		if (isShowGameOverDialog) {
			return;
		}
		isShowGameOverDialog = true;

		//判断是否是组队玩法
		GameObject GameOverObj = null;
		if( DungeonManager.instance.BattleType == BattleType.TEAM)
		{
			GameOverObj = Instantiate(GameOverTeamDialogPfb)as GameObject;
		}
		else
		{
			GameOverObj = Instantiate(GameOverDialogPfb)as GameObject;
		}
		Dialog.ShowWindow(GameOverObj, true, true, 
		                  DialogFadeType.FromCenter, (DialogState state) => {
			isShowGameOverDialog = false;
			MsgRequestLeaveDungeon msg = new MsgRequestLeaveDungeon();
			OzTcpClient.instance.SendMsg(msg);
		}, false, true, null);
	}

	private void ShowKillEffectHandler(uint count, uint score, uint targetTankID)
	{
		// Run as a coroutine so the count banner can wait a second after the kill effect.
		StartCoroutine(ShowKillEffectEx(count, score, targetTankID));
	}

	private System.Collections.IEnumerator ShowKillEffectEx(uint count, uint score, uint targetTankID)
	{
		GameObject obj = PoolManager.Instance.SpawnObject(PoolObjectType.KillEffect);
		// Same layer 12 that the death dialog is given.
		GameUtil.SetLayer(obj, 12);
		
		Dialog.PopUp(obj);

		EffectController effCtl = obj.GetComponent<EffectController>();
		if(effCtl != null)
		{
			effCtl.Play(null);
		}
		// The enemy-dead sound and the count banner follow one second after the kill effect
		// starts.
		yield return new WaitForSeconds(1);

		SoundManager.Instance.PlayEnemyDead();

		// count is unsigned, so this catches only zero; 0 shows the first banner, 3 the third, and
		// 15 is capped to the tenth.
		if(count <= 0)
		{
			count = 1;
		}
		else if(count > 10)
		{
			count = 10;
		}

		GameObject destroyCountObj = Instantiate(DestroyCountPfb[count-1]) as GameObject;
		Dialog.PopUp(destroyCountObj);

		AlertEffectController ctl = destroyCountObj.GetComponent<AlertEffectController>();
		ctl.PlayAnim(true, null);
	}

	public GameObject CreateHpBar()
	{
		GameObject obj = Instantiate(EnemyHpBarPfb) as GameObject;
		// Parented under mHpContainer at unit scale; the caller positions and fills it, e.g.
		// through HPBarController.
		obj.transform.parent = mHpContainer;
		obj.transform.localScale = Vector3.one;

		return obj;
	}

	public void ShowMainPlayerDeadDialog(int state) 
	{
		   //在死亡的时候主角色才显示死亡界面
		   if(state == TankController.StateDead )
		   {
				// No death dialog once the game-over dialog is up, and team battles return here as
				// well.
				if (isShowGameOverDialog)
				{
					return;
				}
				
				if(DungeonManager.instance.BattleType == BattleType.TEAM)
				{	
					return;
				}
																    
		       // Opens at most one death dialog; mMainPlayerDeadPanel stays set until the close
		       // callback clears it.
		       if(mMainPlayerDeadPanel == null )
		       {
				   GameObject main_player;
				  
				   if( DungeonManager.instance.BattleType == BattleType.TEAM)
				   {
					   main_player = Instantiate(MainPlayerDeadTeamDialogPfb) as GameObject;
				   }
				   else
				   {
					    main_player = Instantiate(MainPlayerDeadDialogPfb) as GameObject;
				   }
						GameUtil.SetLayer(main_player, 12);
				   
						Dialog.ShowWindow(main_player, true, true, DialogFadeType.FromCenter,
						                  ClearMainPlayerDeadDialog, false, true, null);
						
						// Kept so a later non-dead state can close this dialog.
						mMainPlayerDeadPanel = main_player.GetComponent<CustomWindow>();
						
		      	}
		   }
		   else
		   {
			   // Any non-dead state counts as reborn: stops the countdown and closes the death
			   // dialog if one is open.
			   OnMainPlayerReborn();
			   if (mMainPlayerDeadPanel != null)
			   {
					mMainPlayerDeadPanel.CloseWindow(DialogState.Ok);
				}
		   }
	}

	private void ClearMainPlayerDeadDialog(DialogState state)
	{
		mMainPlayerDeadPanel = null;
	}

	public void ShowExitBattleDialog() 
	{
		// During the tutorial the exit button leaves the tutorial instead of opening the dialog.
		if (TutorialManager.Instance.IsPlayTutorial) {
			TutorialManager.Instance.ExitTutorial();
			return;
		}
		if (isShowExitDialog) {
			return;
		}
		isShowExitDialog = true;
		
		GameObject exitBattle = Instantiate(ExitBattleDialogPfb) as GameObject;
		Dialog.ShowWindow(exitBattle, true, true, DialogFadeType.FromCenter, 
		                  (DialogState state) => {
						isShowExitDialog = false;
						// Only an Ok close resets the dungeon info and sends the leave request;
						// other states just clear the flag.
						if (state  == DialogState.Ok)
						{
							PlayerData.instance.dungeonInfo.Reset();
							MsgRequestLeaveDungeon msg = new MsgRequestLeaveDungeon();
							OzTcpClient.instance.SendMsg(msg);
						}
		}, false, true, null);
	}

	public void SetSniper()
	{
		// Does nothing if the main role is not found; the E key in Update also calls this.
		GameObject main_role = GameController.instance.FindMainRole();
		if(main_role != null)
		{
			PlayerController playerCtrl = main_role.GetComponent<PlayerController>();		
			CameraSmoothFollow.Instance.ToggleSniper(playerCtrl);
		}
	}
	
	/// <summary>
	/// Shows the sniper overlay and exit button in sniper mode and the enter button otherwise;
	/// Start calls it with false.
	/// </summary>
	private void OnCameraModelChange(bool isSniper)
	{
		mSniperObj.SetActive(isSniper);
		mSniperButton.SetActive(!isSniper);
		mSniperExitButton.SetActive(isSniper);
	}

	public void ShowRankDialog() 
	{
		if (TutorialManager.Instance.IsPlayTutorial) {
			return;	
		}

		//关闭排行榜界面
		if( mRankPanel != null ){
			// A second call while the dialog is open closes it, so one button toggles it.
			mRankPanel.CloseWindow(DialogState.Ok);
			return ;
		}

		GameObject RankObj ;
		if(DungeonManager.instance.BattleType == BattleType.TEAM )
		{
			RankObj = Instantiate(RankTeamDialogPfb) as GameObject;
		}
		else
		{
			RankObj = Instantiate(RankDialogPfb) as GameObject;
		}
		Dialog.ShowWindow(RankObj, true, true, 
		                  DialogFadeType.FromCenter, (DialogState state) => { 
			mRankPanel = null; 
		}, true, true, null);
		    
		// The callback above sets this back to null however the dialog closes.
		mRankPanel = RankObj.GetComponent<CustomWindow>();
	} 

	private void ShowBeHitDirectory(uint attackerID)
	{
		// Every hit restarts the two-second window and retargets the arrow to the newest attacker.
		if(!mBeHitDirectory.activeSelf)
		{
			mBeHitDirectory.SetActive(true);
		}
		
		this.attackerID = attackerID;
		showDirectoryTimer = 0.0f;
		isShowDirectory = true;
		
		DungeonPlayerInfo info = DungeonManager.instance.GetPlayer(PlayerData.instance.playerId);
		if(info != null)
		{
			// Below half health each hit restarts the hurt fade, e.g. 40 of 100 HP gives 0.4.
			float RemainHP = (float)info.hp/(float)info.tankdata.maxhp;
			if(RemainHP <0.5f )
			{
				ShowHurtAnimation();
			}
		}
	}

	private void HideDirectory()
	{
		isShowDirectory = false;
		showDirectoryTimer = 0.0f;
		mBeHitDirectory.gameObject.SetActive(false);
	}

	/// 显示流血动画
	private void ShowHurtAnimation()
	{
		mHurtSprite.gameObject.SetActive(true);
		// Starts transparent; the next HurtAnimation frame sets alpha near 1 and it fades from
		// there.
		mHurtSprite.color = new Color(1.0f, 1.0f, 1.0f, 0.0f);
		mIsHurtAnim = true;
		mHurtAnimTimer = mHurtAnimTime;
	}
	
	private void HurtAnimation(float deltaTime)
	{
		// 若不显示，则返回
		if(!mIsHurtAnim)
		{
			return;
		}
		
		if (mHurtAnimTimer > 0)
		{
			mHurtAnimTimer -= deltaTime;
			
			float _value;	
			// When the timer runs out the overlay is hidden and the flag cleared so later frames
			// return early.
			if(mHurtAnimTimer <= 0)
			{
				mIsHurtAnim = false;
				_value = 0.0f;
				
				mHurtSprite.gameObject.SetActive(false);
			}
			else
			{
				// Alpha is the sine of 90 degrees times the fraction left, falling slowly at first
				// and faster near the end; with 0.5 of 1.0 seconds left it is sin 45°, about 0.71.
				_value = Mathf.Sin(90.0f * mHurtAnimTimer / mHurtAnimTime * Mathf.Deg2Rad);
			}
			
			mHurtSprite.color = new Color(1.0f, 1.0f, 1.0f, _value);
		}
	}

	public void Update()
	{	
		if(Input.GetKeyDown(KeyCode.E))
		{
			SetSniper();
		}

		float deltaTime = Time.deltaTime;
		
		HurtAnimation(deltaTime);
		
		MainPlayerRebornHandler(deltaTime);
		
		//显示被攻击方向
		if (isShowDirectory)
		{
			showDirectoryTimer += deltaTime;
			// The arrow stays up for two seconds after the latest hit, or until either tank can no
			// longer be found.
			if (showDirectoryTimer >= 2.0f)
			{
				HideDirectory();
			} 
			else 
			{
				GameObject tank = GameController.instance.FindTankObject(PlayerData.instance.playerId);
				GameObject other = GameController.instance.FindTankObject(attackerID);
				if(tank == null || other == null)
				{
					HideDirectory();
				}
				else
				{
					Transform transTank = tank.transform;
					Vector3 vec = other.transform.position - transTank.position;
					vec.Normalize();
					// Vector3.Angle gives only 0 to 180, so the cross product's sign picks the
					// side: an attacker straight right of the tank gives cross y of -1 and 270,
					// one straight left gives 90.
					float a = Vector3.Angle(vec, transTank.forward);
					
					if (Vector3.Cross(vec, transTank.forward).y < 0) 
					{
						a = 360f - a;
					}

					Vector3 eulerAngles = mBeHitDirectory.transform.localEulerAngles;
					eulerAngles.z = a;
					mBeHitDirectory.transform.localEulerAngles = eulerAngles;
				}
			}
		}
		
		DungeonPlayerInfo myPlayerInfo = DungeonManager.instance.GetPlayer(PlayerData.instance.playerId);
		if(myPlayerInfo != null)
		{
			// 根据HP去设置玩家的血量
			float hp = (float)myPlayerInfo.hp/(float)myPlayerInfo.tankdata.maxhp;
			// Eases the bar toward the real HP ratio; at 60 fps each frame closes about 8% of the
			// gap.
			mHpBar.fillAmount = Mathf.Lerp(mHpBar.fillAmount, hp, Time.deltaTime * 5.0f);
		}

		if (Input.GetKeyUp(KeyCode.Escape)) 
		{
			// Escape is passed on as a notice event rather than handled here.
			Notice.OnNotifyEscGame.Fire();
		}

		UpdatePlayerInfo(myPlayerInfo);
	}

	private void UpdatePlayerInfo(DungeonPlayerInfo myPlayerInfo) 
	{
//		数据更新
		mInterval += Time.deltaTime;
		// The accumulator is reset to zero, not reduced by one, so labels refresh about once a
		// second and the leftover time is dropped.
		if (mInterval > 1.0f) {
			mInterval = 0.0f;
			if(TutorialManager.Instance.IsPlayTutorial)
			{	
				mRemainTime.text = StringUtil.TUTORIAL;
			}
			else
			{
				//时间更新
				float time = DungeonManager.instance.GetRemainTime();
				// At twenty seconds or less the notice fires once, and the clock sound plays on
				// every refresh while time is above zero.
				if (time <= 20.0f) {
					if (!mIsEndNotice) {
						mIsEndNotice = true;
						OverallNoticeControl.instance.Notice(StringUtil.GAME_END_NOTICE);
					}
					if (time > 0) {
						SoundManager.Instance.PlayTimerClock();
					}
				}
				mRemainTime.text = GameUtil.FormatSecond(time);
			}

			if (myPlayerInfo != null)
			{
				//金币更新
				mGoldNum.text = myPlayerInfo.coin.ToString();
				//钻石更新
				mDiamondNum.text = myPlayerInfo.gold.ToString();
				//分数更新
				mScoreNum.text = myPlayerInfo.score.ToString();
			}
		}
	}

	private void OnApplicationPause( bool pause )
	{
		// Only on resume is a server-time request sent; pausing does nothing.
		if( pause == true )
		{
		}
		else
		{
			OzTcpClient.instance.SendMsg(new MsgServerTime());
		}
	}

	/// <summary>
	/// OnApplicationQuit calls this overload to request the game exit.
	/// </summary>
	private void OnApplicationPause()
	{
		LoginAdapter.instance.RequestGameExit();
	}

	private void OnApplicationQuit()
	{
		OnApplicationPause();
	}
}
