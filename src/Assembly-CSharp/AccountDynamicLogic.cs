/*
 * Drives the result panel after a dungeon run. When it wakes, DynamicComponent fills its private
 * dynamic_ widget fields from the sibling BindingParams, and Init then wires the two buttons.
 * UpdateAccoutInfo spawns the current tank under the preview camera, derives the experience
 * reward, and fills the stat, currency and material rows. UnVisiable returns the tank to the pool
 * and hides the camera. Init must run before UpdateAccoutInfo, because UpdateAccoutInfo parents
 * the tank to the camera that Init stores.
 */
using System;


using game_common;
using game_common.net_msg;

using UnityEngine;

using OzNet.Client;


public class AccountDynamicLogic : DynamicComponent 
{

	private UILabel dynamic_BaseAward;

	private UISprite dynamic_AwarMedal;

	private AccoutItem[] dynamic_AccoutList;

	private AccoutBaseItem[] dynamic_AccoutBaseList;

	private AccoutMaterialItem[] dynamic_AccoutMaterailList; 

	private UIButton dynamic_ButtonStrent;

	private UIButton dynamic_ButtonBack;

    private GameObject mCurrentTank;

    private GameObject AccountTankCamera;

    private GameObject mTankShadow;
    private Material msTankShadowMat;

    /// <summary>
    /// This public one-argument overload is the one reached by reflection from
    /// AccoutBorderLogicControl. The parameterless Init inherited from DynamicComponent has already
    /// copied the button fields by this point.
    /// </summary>
    public void Init(GameObject tankCamera)
    {
		AccountTankCamera = tankCamera;

        UIEventListener.Get(dynamic_ButtonStrent.gameObject).onClick=ShowStrenght;

        UIEventListener.Get(dynamic_ButtonBack.gameObject).onClick=OnCkickButtonAgainAction;
    }

    public void OnCkickButtonShareAction()
    {

    }

    /// <summary>
    /// Unless the current view is already HUB, either branch fires a switch to HUB; from HUB
    /// nothing happens.
    /// </summary>
    public void OnCkickButtonAgainAction(GameObject go)
    {
        if (ViewManager.instance.ViewState == ViewType.COMBAT)
        {
            Notice.OnSwitchToView.Fire(ViewType.HUB);
        }
        else if (ViewManager.instance.ViewState != ViewType.HUB)
        {
            Notice.OnSwitchToView.Fire(ViewType.HUB);
        }
    }

    public void UpdateAccoutInfo(DungeonPlayerInfo dungeonPlayerInfo)
    {
        bool open_guide = LocalData.instance.GetBoolValue("New_Guide_Player");

		// The strength button stays hidden only while no guide step is active and the
		// New_Guide_Player flag is false; otherwise it is shown and re-enabled.
		if (GuideCommon.iCurrentStep == 0 && open_guide == false)
		{
		    NGUITools.SetActive(dynamic_ButtonStrent.gameObject, false);
		}
		else  
		{
		    NGUITools.SetActive(dynamic_ButtonStrent.gameObject, true);
		    dynamic_ButtonStrent.isEnabled = true;
		}

        // The camera stored by Init must be active before the tank is parented to it below.
        NGUITools.SetActive(AccountTankCamera, true);

        int type = PlayerData.instance.playerInfo.curtanktype;

        mCurrentTank = PoolManager.Instance.CreateTank(type);

        TankData mData = PlayerData.instance.playerInfo.tankdata;

        NGUITools.SetActive(mCurrentTank, true);

        // The tank is reset to the camera's local origin with identity rotation and unit scale, so
        // each preview places it the same way.
        mCurrentTank.transform.parent = AccountTankCamera.transform;

        mCurrentTank.transform.localPosition = Vector3.zero;

        mCurrentTank.transform.localRotation = Quaternion.identity;

        mCurrentTank.transform.localScale = Vector3.one * 1f;

        if (mCurrentTank != null && mData != null)
        {
            // InitTankShadow reads this BoxCollider's center and size, so a collider is added
            // first whenever the tank body lacks one.
            if (TankDecorativeUtil.tankBody(mCurrentTank).GetComponent<BoxCollider>() == null)
            {
                TankDecorativeUtil.tankBody(mCurrentTank).gameObject.AddComponent<BoxCollider>();
            }

            InitTankShadow();

            // 切换光斑
            TankDecorativeUtil.SetCoatingAndDecal(mCurrentTank, mData.type_curcoating, mData.type_cursign);
        }

		int level = (int)PlayerData.instance.playerInfo.level;
		// The reward is the level's base Exp, raised 4% per destroyed tank and lowered 2% per
		// death, then floored. For example, Exp 100 with 5 kills and 2 deaths gives 100 × (1 +
		// 0.20 − 0.04) = 116. The result overwrites dungeonPlayerInfo.exp, which the stat rows
		// below then display.
		dungeonPlayerInfo.exp = (uint)Mathf.Floor(PlayerLevel.ReadConfigItem(level).Exp * (1.0f + 0.04f * dungeonPlayerInfo.destroy_count - 0.02f * dungeonPlayerInfo.dead_count));

		PlayerData data = PlayerData.instance;

		int cur_exp = (int)data.playerInfo.experience;
		PlayerLevel level_data = PlayerLevel.ReadConfigItem((int)data.playerInfo.level);
		bool bEnableEffect = LocalData.instance.GetBoolValue ("New_Guide_Player");
		// The level-up effect and sound play only when the new total reaches LevelExp, the guide
		// flag is set, and the level is below PlayerLevel.Size.
		if (cur_exp + dungeonPlayerInfo.exp >= level_data.LevelExp && bEnableEffect && level<PlayerLevel.Size)
		{
			UpgradeEFController.instance.ShowLevelUpEffect();
			AudioManager.instance.Play("Level_Up",false);	// 提升等级音效
			
		}

		// These fixed counts match the four and six field names held by AccoutBaseItem and
		// AccoutItem, so the serialized arrays need at least that many entries.
		for (int i=0;i<4;i++)
		{
			dynamic_AccoutBaseList[i].Set(i,dungeonPlayerInfo);
		}

		for (int i=0;i<6;i++)
		{
			dynamic_AccoutList[i].Set(i,dungeonPlayerInfo);
		}

		PlayerLevel level_info = PlayerLevel.ReadConfigItem((int)PlayerData.instance.playerInfo.level);

		dynamic_BaseAward.text=string.Empty+0;
		dynamic_BaseAward.textValue  = level_info.Money;
	

		{
			AccoutMaterialItem item;
			// Only the first four bag entries are shown. Slots past the bag's count, or whose item
			// type has no config, are hidden; for example, a bag of 2 fills slots 0 and 1 and
			// hides slots 2 and 3.
			for (int i=0;i<4;i++)
			{
				item = dynamic_AccoutMaterailList[i];
				if (i<dungeonPlayerInfo.bagdata.Count)
				{
					var time_data = dungeonPlayerInfo.bagdata[i];
					var item_data = ConsumeItemConfig.ReadConfigItem(time_data.type);
					if (item_data != null)
					{
						item.Set(item_data.ItemName+ "x" + time_data.time, item_data);
					}
					else
					{
						item.Set(string.Empty);
					}
					
				}
				else
				{
					item.Set(string.Empty);
				}
			}
		}
	}


	// 战备界面
	public void ShowStrenght(GameObject go)
	{
		Dialog.ShowWaiting(string.Empty, 10f);
		TankData tank_data = TankManager.instance.CurrenTank;
		// The blueprint requests go out only when a current tank exists.
		if (tank_data != null)
		{
			Dialog.ShowWaiting(string.Empty, 10f);

			MsgBlueprintProgress msg = new MsgBlueprintProgress();
			OzTcpClient.instance.SendMsg(msg);

			MsgUpdateBlueprintInfo bp_msg = new MsgUpdateBlueprintInfo();
			bp_msg.type = -1;
			OzTcpClient.instance.SendMsg(bp_msg);

			// This only records ARMORY in ViewNextState rather than firing OnSwitchToView.
			ViewManager.instance.ViewNextState = ViewType.ARMORY;

			AudioManager.instance.Play("Hub_Click", false);

            // Reports the battle-account guide step as complete only while it is the current step.
            if (GuideCommon.iCurrentStep == GuideCommon.BATLE_ACCOUNT_MSG)
            {
                Notice.OnResponseGuildStepComplete.Fire(GuideCommon.BATLE_ACCOUNT_MSG);
            }
		}

	}


    /// <summary>
    /// Acts only after Init has stored the camera; the tank is handed back through the pool rather
    /// than destroyed directly.
    /// </summary>
    public  void UnVisiable()
    {
		if (AccountTankCamera!=null)
		{
			PoolManager.Instance.DestroyTank(mCurrentTank);
			NGUITools.SetActive(AccountTankCamera, false);
		}
    }

    /// <summary>
    /// Builds a shadow quad as a child of the tank body, placed at the collider's bottom face and
    /// sized from the collider's footprint.
    /// </summary>
    void InitTankShadow()
    {
        mTankShadow = new GameObject();
        mTankShadow.name = "TankShadow";
        mTankShadow.transform.parent = TankDecorativeUtil.tankBody(mCurrentTank);
        mTankShadow.transform.localScale = new Vector3(1.44f, 2.28f, 1);

        BoxCollider BC = TankDecorativeUtil.tankBody(mCurrentTank).GetComponent<BoxCollider>();
        // The local point sits at the bottom of the collider, raised by 0.5. For example, center y
        // 1 and size y 2 give 1 − 1 + 0.5 = 0.5, which is then taken to world space through the
        // body's matrix.
        Vector3 position = new Vector3(BC.center.x, BC.center.y - BC.size.y / 2f + 0.5f, BC.center.z);
        mTankShadow.transform.position = TankDecorativeUtil.tankBody(mCurrentTank).localToWorldMatrix.MultiplyPoint(position);
        mTankShadow.transform.localEulerAngles = new Vector3(-90, -90, 0f);

        // The mesh dimensions are half the collider's z size and half its x size, passed in that
        // order.
        mTankShadow.AddComponent<MeshFilter>().sharedMesh = GameUtil.CreateMesh(BC.size.z / 2f, BC.size.x / 2f);

        // The material is loaded once and cached on this component, so later shadows reuse it and
        // the rename happens only on the first load.
        if (msTankShadowMat == null)
        {
            msTankShadowMat = Resources.Load<Material>("Tank/shadow");
            msTankShadowMat.name = "shadow";
        }

        MeshRenderer mesh = mTankShadow.AddComponent<MeshRenderer>();
        mesh.name = "shadow";

        mesh.sharedMaterial = msTankShadowMat;
    }
}
