/*
 * Drives the arsenal screen, a panel that shows tanks, garages or coats depending on the current
 * ViewManager state. On first open it creates one garage prefab, and the TankViewControl and
 * TankUpdateControl on that prefab handle display and list data. Back and coat requests arrive as
 * Notice events, and tank selections arrive through the update control's callback; both are
 * forwarded to the view control. Guide steps are completed by firing Notice events when the player
 * reaches the matching state. Closing the panel resets both controls and the shared GarageConst
 * state.
 */
using UnityEngine;
using System;
using game_common.net_msg;
using System.Reflection;
public class ArsenalBorderLogicControl : BaseUIControl
{
    private TankViewControl mViewControl;
    private TankUpdateControl mUpdateControl;
    /// <summary>
    /// Gates ResponseSellTank and OnResponsePutTankToLibrary: each acts only while this is non-null
    /// and clears it after closing its window.
    /// </summary>
    private TankDataConpare mDataConpare;
    [SerializeField]
    private GameObject RootPanel;
    [SerializeField]
    private GameObject Ground;

    /// <summary>
    /// Cached tank records used to size the coin award. Both are cleared after a sell or
    /// put-to-library response.
    /// </summary>
    private TankData mOldCacheTank;
    private TankData mNewCacheTank;
    /// <summary>
    /// Subscribes to the Notice events for the whole component lifetime, and OnDestroy releases the
    /// same handlers. The panel starts hidden.
    /// </summary>
    protected void Awake()
    {
        base.Awake();
        base.UnVisiable();
        Notice.OnRequestBack.Listen(OnRequestBack);
        Notice.OnRequestCoatData.Listen(OnRequestCoatData);
    }
    protected void OnDestroy()
    {
        Notice.OnRequestBack.Release(OnRequestBack);
        Notice.OnRequestCoatData.Release(OnRequestCoatData);
    }
    /// <summary>
    /// Acts only in the info, coat or combat-select views, and only when the view control accepts
    /// the back request. It then completes any matching guide step before switching back to the
    /// main arsenal view.
    /// </summary>
    private void OnRequestBack()
    {
        if (ViewManager.instance.ViewState == ViewManager.VIEW_ARSENAL_INFO || ViewManager.instance.ViewState == ViewManager.VIEW_ARSENAL_COAT || ViewManager.instance.ViewState == ViewManager.VIEW_COMBAT_SELECT)
        {

            if (mViewControl != null)
            {
                if (mViewControl.OnRequestBackView())
                {
                    // RETURN_MAIN_UI and TANK_UNLOCK_MSG both report the current step, so
                    // whichever of the two is active is the one completed.
                    if (GuideCommon.iCurrentStep == GuideCommon.RETURN_MAIN_UI || GuideCommon.iCurrentStep == GuideCommon.TANK_UNLOCK_MSG)
                    {
                        Notice.OnResponseGuildStepComplete.Fire(GuideCommon.iCurrentStep);
                    }
                    if (GuideCommon.iCurrentStep == GuideCommon.RETURN_MAIN_UI2)
                    {
                        Notice.OnResponseGuildStepComplete.Fire(GuideCommon.iCurrentStep);
                    }
                    if (GuideCommon.iCurrentStep == GuideCommon.TANK_LOCKBREAK_MSG)
                    {
                        Notice.OnResponseGuildStepComplete.Fire(GuideCommon.TANK_LOCKBREAK_MSG);
                    }
                    Notice.OnSwitchToView.Fire(ViewManager.VIEW_ARSENAL);
                }               
            }
        }
    }
	
    /// <summary>
    /// 打开此界面
    /// </summary>
    public void Visiable()
    {
        base.Visiable();
        // The garage is built once and then reused on later opens. The selection callback is
        // therefore subscribed only once.
        if (mViewControl == null)
        {
            GameObject garage = NGUITools.AddChild(RootPanel, PrefabPool.instance.GetPrefabByKeyName("CommonUI/ArsenalGarage"));
            mViewControl = garage.GetComponent<TankViewControl>();
            mUpdateControl = garage.GetComponent<TankUpdateControl>();
            mUpdateControl.OnSelectTankCallback += new TankUpdateControl.SelectTankDelegate(OnSelectTankItem);
        }
        NGUITools.SetActive(mViewControl.cacheGameObject, true);
    }
    /// <summary>
    /// Clears list and view data, shows the ground again and resets GarageConst. This keeps the
    /// next open from starting on a stale tank or view type.
    /// </summary>
    private void ResetAll()
    {
        if (mUpdateControl != null)
        {
            mUpdateControl.ResetData();
        }
        if (mViewControl != null)
        {
            mViewControl.ResetData();
        }
        NGUITools.SetActive(Ground, true);
        GarageConst.CurrentTank = 0;
        GarageConst.garageView = GarageConst.ViewType.NONE;
    }
    /// <summary>
    /// 关闭此界面
    /// </summary>
    public void UnVisiable()
    {
        // Loads the player's current tank model before the screen state is reset and the base
        // hides the panel.
        Notice.OnLoadTankModalByType.Fire(PlayerData.instance.playerInfo.curtanktype,false);
        ResetAll();
        base.UnVisiable();
    }

    /// <summary>
    /// 更新坦克界面信息
    /// </summary>
    public void UpdateData(TankData tank = null)
    {
        if (mUpdateControl != null)
        {
            if (ViewManager.instance.ViewState == ViewManager.VIEW_COMBAT_SELECT)
            {
                TankManager tank_manager = TankManager.instance;
                mUpdateControl.UpdateTankData(tank_manager.GetTanks(), 0);
                NGUITools.SetActive(Ground, false);
            }
            else
            {
                if (ViewManager.instance.ViewState == ViewManager.VIEW_ARSENAL_INFO)
                {
                    GarageManager garage_manager = GarageManager.instance;
                    if (GuideCommon.iCurrentStep == GuideCommon.TANK_LOCKBREAK_MSG || GuideCommon.iCurrentStep == GuideCommon.TANK_BUY_MSG)
                    {
                        mUpdateControl.UpdateGarageData(garage_manager.GetGarages(), 2);
                    }
                    else
                    {
                        mUpdateControl.UpdateGarageData(garage_manager.GetGarages(), 0);
                    }
                    
                    NGUITools.SetActive(Ground, true);
                }
                else if (ViewManager.instance.ViewState == ViewManager.VIEW_ARSENAL_COAT)
                {
                    CoatManager coat_manager = CoatManager.instance;
                    mUpdateControl.UpdateCoatData(coat_manager.GetTankCoats(tank.type), tank);
                }
            }
        }
    }

    /// <summary>
    /// Clears the list and switches the view before loading new data. For garages, the tank's type
    /// is passed in the same argument slot where UpdateData passes 0 or 2. For example, a tank of
    /// type 5 calls UpdateGarageData(garages, 5).
    /// </summary>
    private void OnRequestCoatData(TankData tank,bool coat)
    {
        mUpdateControl.ResetData();
        if (coat)
        {
            Notice.OnSwitchToView.Fire(ViewManager.VIEW_ARSENAL_COAT);

            CoatManager coat_manager = CoatManager.instance;
            mUpdateControl.UpdateCoatData(coat_manager.GetTankCoats(tank.type), tank);
        }
        else
        {
            Notice.OnSwitchToView.Fire(ViewManager.VIEW_ARSENAL_INFO);
            GarageManager garage_mananger = GarageManager.instance;
            mUpdateControl.UpdateGarageData(garage_mananger.GetGarages(), tank.type);
        }
        

    }
    /// <summary>
    /// Runs only in combat select with both controls built. It redraws the selected tank's part
    /// view and refreshes the tank data. It then applies only the first blueprint entry, and only
    /// when the message type is positive and the list is non-empty.
    /// </summary>
    public void UpdateBlueprintInfo(MsgUpdateBlueprintInfo updateBlueprintInfo)
    {
        if (mUpdateControl != null && mViewControl != null && ViewManager.instance.ViewState==ViewManager.VIEW_COMBAT_SELECT)
        {
            TankManager tank_manager = TankManager.instance;
            TankItem select_tank = mUpdateControl.mSelectTank;
            if (select_tank != null)
            {
                mViewControl.Set(select_tank.Get(), PartType.Part);
            }
            mUpdateControl.UpdateTankDataOnly(tank_manager.GetTanks());
            //更新图纸信息
            if (updateBlueprintInfo.type > 0 && updateBlueprintInfo.blueprintdata.Count >0)
            {
                mViewControl.UpdateBlueprintInfo(updateBlueprintInfo.blueprintdata[0]);
            }
        }
    }
    /// <summary>
    /// Completes the buy guide step when the awarded tank is the M1A1. For any non-null tank it
    /// then shows an award dialog.
    /// </summary>
    public void UpdateTankTempData(TankData tankTempData)
    {
        if (GuideCommon.iCurrentStep == GuideCommon.TANK_BUY_MSG && tankTempData != null && tankTempData.type == GameUtil.M1A1_TANK_ID)
        {
            Notice.OnResponseGuildStepComplete.Fire(GuideCommon.TANK_BUY_MSG);
        }
        if (tankTempData != null)
        {
            GameObject dialog_award_tank = GameObject.Instantiate(PrefabPool.instance.GetPrefabByKeyName("CommonUI/DialogAwardTank"))as GameObject;

            // The TankAwardLogic component is attached by resolved Type when AssemblyManager finds
            // it, and by name otherwise. Either way it is fetched back by name, and its Set method
            // is called through reflection with the tank.
            string type_name = "TankAwardLogic";
            Type type = AssemblyManager.Instance.GetClassTypeByName(type_name);
            if (type != null)
            {
                dialog_award_tank.AddComponent(type);
            }                
            else
            {
                dialog_award_tank.AddComponent(type_name);
            }
            object logic = null;
            logic = dialog_award_tank.GetComponent(type_name);
            type = logic.GetType();
            object[] param = new object[] { tankTempData };
            type.InvokeMember("Set", BindingFlags.Default | BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance, null, logic, param);
            // The callback captures tankTempData. Pressing Ok during the TANK_BUY_BACK step with
            // an M1A1 triggers a special guide step.
            Dialog.ShowWindow(dialog_award_tank, true, true, DialogFadeType.FromCenter, delegate(DialogState state)
            {
                if (state == DialogState.Ok)
                {
                    if (GuideCommon.iCurrentStep == GuideCommon.TANK_BUY_BACK && tankTempData.type == GameUtil.M1A1_TANK_ID)
                    {
                        Notice.OnRequestSpecialStep.Fire(GuideCommon.iCurrentStep);
                    }
                }
            });

        }
    } 

    public void ResponseSellTank()
    {
        if (mDataConpare != null)
        {
            mDataConpare.CloseWindow();
            mDataConpare = null;
            // Award data is a flat list of an award type followed by its amount, here COIN and the
            // new tank's sell price. No award is shown when that price is 0.
            BetterList<object> data = new BetterList<object>();
            if (mNewCacheTank != null && mNewCacheTank.sellcoin != 0)
            {
                data.Add((int)CommonAwardLogic.AwardType.COIN);
                data.Add(mNewCacheTank.sellcoin);
                Dialog.ShowCommonAward(data.ToArray());
            }
            
            mOldCacheTank = null;
            mNewCacheTank = null;
        }
    }

    public void OnResponsePutTankToLibrary()
    {
        if (mDataConpare != null)
        {
            mDataConpare.CloseWindow();
            mDataConpare = null;
            // 弹出获取XX信息
            if (mOldCacheTank != null)
            {
                // Same COIN-and-amount pair, but priced from the old cached tank, and shown
                // without a zero check.
                BetterList<object> data = new BetterList<object>();

                data.Add((int)CommonAwardLogic.AwardType.COIN);
                data.Add(mOldCacheTank.sellcoin);
                Dialog.ShowCommonAward(data.ToArray());
            }
            
            mOldCacheTank = null;
            mNewCacheTank = null;
        }
    }
    /// <summary>
    /// Forwards the selected item to the view. The three-argument overload is used only when tank
    /// data comes with it.
    /// </summary>
    private void OnSelectTankItem(BaseObject item, PartType type, TankData tank)
    {
        if (mViewControl != null)
        {
            if (tank == null)
            {
                mViewControl.Set(item, type);
            }
            else
            {
                mViewControl.Set(item, type,tank);
            }
        }
    }
}
