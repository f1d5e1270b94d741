/*
 * Garage panel for a tank that is not yet available. Set shows either the lock state, with unlock
 * progress and a gold cost, or the coin purchase price. When the unlock condition is met, clicking
 * unlock plays a short break-lock effect in the UnlockBlueprint coroutine and then sends the
 * unlock request. Direct unlock or purchase first goes through CheckLocalData, which may show a
 * confirmation dialog, and then ActionTank spends gold to unlock or coins to buy. Set must run
 * first, since the handlers read mTank.
 */
using UnityEngine;
using System.Collections;
using OzNet;
using OzNet.Client;
using System;
/// <summary>
/// 装配界面的坦克面板。
/// </summary>
public class TankLockview : BaseUIControl
{
    [SerializeField]
    private UILabel LockCondition;
    [SerializeField]
    private UISlider LockProgress;
    [SerializeField]
    private UIButton UnLockCondition;                           //解锁
    [SerializeField]
    private UIButton UnLockCondition2;
    [SerializeField]
    private UIButton UnLockIndeDirect;                          //直接解锁
    [SerializeField]
    private UIToggle ToggleButtonLock;
    [SerializeField]
    private UILableSprite UnlockCost;
    [SerializeField]
    private UILabel LockProgressValue;
    [SerializeField]
    private TankBaseProperty TankProperty;
    [SerializeField]
    private UILabel LockAndBuy;
    [SerializeField]
    private UISprite CostType;
    [SerializeField]
    private GameObject LockPanel;
    [SerializeField]
    private GameObject EffectUnlock;
    [SerializeField]
    private GameObject EffectBreakLock;
    [SerializeField]
    private UISprite LockLeft;
    [SerializeField]
    private UISprite LockRight;

    private Garage mTank;
    void Awake()
    {
        base.Awake();
        EventDelegate.Add(UnLockCondition.onClick, OnClickUnLockAction);
        EventDelegate.Add(UnLockCondition2.onClick, OnClickUnLockAction);
        EventDelegate.Add(UnLockIndeDirect.onClick, OnClickUnLockIndeDirect);
    }

    #region EventAction
    private void OnClickUnLockAction()
    {
        // Action 2 is sent when the unlock condition is met; ActionTank sends 1 for the gold
        // unlock.
        int action = 0;
        //解锁
        if (mTank != null)
        {
            
            
            // Requires the condition to be met (IsLocked false) while the tank's data is still
            // locked.
            if (!mTank.IsLocked() && mTank.IsDataLocked)
            {
                action = 2;
                Dialog.ShowWaiting(string.Empty, 10f);
                StartCoroutine("UnlockBlueprint", action);
                
            }
        }
    }

    private void OnClickUnLockIndeDirect()
    {
        // 巡洋舰单独处理
        if (!mTank.IsDataLocked && mTank.Type == 2)
        {
            if (GuideCommon.iCurrentStep == GuideCommon.TANK_BUY_MSG)
            {
                game_common.net_msg.MsgBuyTank buyMsg = new game_common.net_msg.MsgBuyTank();
                buyMsg.type = mTank.Type;
                buyMsg.costtype = 1;
                OzTcpClient.instance.SendMsg(buyMsg);
                Dialog.ShowWaiting(string.Empty, float.MaxValue);
                AudioManager.instance.Play("OffLine_coins", false);
                // A blueprint progress request follows each purchase, here and in ActionTank.
                game_common.net_msg.MsgBlueprintProgress msgProgress = new game_common.net_msg.MsgBlueprintProgress();
                OzTcpClient.instance.SendMsg(msgProgress);
            }

            return;
        }

        // A false result means a dialog was shown whose Ok button calls ActionTank itself, so
        // returning here keeps it from running twice.
        if (!CheckLocalData())
        {
            return;
        }
        ActionTank();
    }

    private void ActionTank()
    {
        // 解锁
        if (mTank != null)
        {
            if (mTank.IsDataLocked)
            {
                int action = 0;
                BlueprintUnLockConfig unlock = mTank.GetLockConfig() as BlueprintUnLockConfig;
                // mTank and IsDataLocked are checked again after reading the config, and the
                // unlock with action 1 starts only if the player has enough gold.
                if (PlayerData.instance.IsEnoughGold(unlock.Gold)
                    && mTank != null
                    && mTank.IsDataLocked)
                {
                    action = 1;
                    // 解锁
                    Dialog.ShowWaiting(string.Empty, 10f);
                    StartCoroutine("UnlockBlueprint", action);
                }
            }
            else
            {
                // 购买
                BlueprintTankBaseInfo config = mTank.GetConfig() as BlueprintTankBaseInfo;
                // Buying costs the config's coin price and is sent with costtype 1.
                if (PlayerData.instance.IsEnoughCoin(config.Coin))
                {
                    game_common.net_msg.MsgBuyTank msg = new game_common.net_msg.MsgBuyTank();
                    msg.type = mTank.Type;
                    msg.costtype = 1;
                    OzTcpClient.instance.SendMsg(msg);                 
                    Dialog.ShowWaiting(string.Empty, float.MaxValue);
                    AudioManager.instance.Play("OffLine_coins", false);
                    game_common.net_msg.MsgBlueprintProgress msgProgress = new game_common.net_msg.MsgBlueprintProgress();
                    OzTcpClient.instance.SendMsg(msgProgress);
                }
            }
        }
    }

    /// <summary>
    /// 解锁一个动画展示。
    /// </summary>
    /// <returns></returns>
    System.Collections.IEnumerator UnlockBlueprint(int iAction)
    {
        // 破解指导
        if(GuideCommon.iCurrentStep == GuideCommon.TANK_LOCKBREAK_MSG)
        {
                  // During the lock-break guide step, the guide is told that step is complete
                  // before the animation starts.
                  Notice.OnResponseGuildStepComplete.Fire(GuideCommon.TANK_LOCKBREAK_MSG);       
        }
       
        NGUITools.SetActive(EffectBreakLock, true);

        // The lock panel hides and the break effect plays for 0.6 seconds before the request goes
        // out. mTank is read after the wait, so a Set during that time changes which type is
        // unlocked.
        NGUITools.SetActive(LockPanel, false);
        yield return new WaitForSeconds(0.6f);
        Dialog.ShowWaiting(string.Empty, 10f);
        game_common.net_msg.MsgUnlockBlueprint msg = new game_common.net_msg.MsgUnlockBlueprint();
        msg.action = iAction;
        msg.type = mTank.Type;
        OzTcpClient.instance.SendMsg(msg);
    }
    #endregion

    #region MemberFunTemp
    /// <summary>
    /// These hide the base methods with new and only forward to them.
    /// </summary>
    public new void Visiable()
    {
        base.Visiable();
    }

    public new void UnVisiable()
    {
        base.UnVisiable();
    }
    #endregion

    #region MemberFun
    public void Set(Garage tank)
    {
        mTank = tank;
        if (tank != null)
        {
            BlueprintTankBaseInfo config = tank.GetConfig() as BlueprintTankBaseInfo;  
            BlueprintUnLockConfig unlock = tank.GetLockConfig() as BlueprintUnLockConfig;
            /*************消除特效********/
            NGUITools.SetActive(EffectBreakLock, false);

            // Format string for the cost. It switches to NGUI red markup when the player cannot
            // afford it, so a cost of 500 with 300 gold shows [FF0000]500[-].
            string unlockCostColorString = "{0}";
            if (mTank.IsDataLocked)
            {
                // 显示锁
                NGUITools.SetActive(LockPanel, true);
                LockAndBuy.text = StringUtil.GARAGE_LOCK;
                CostType.spriteName = "Common/Cost2";
                // Equals LockProgress / ConNum clamped to 0..1, so 3 of 5 gives 3000/5*0.001 =
                // 0.6, and progress above ConNum shows a full bar.
                LockProgress.value = Mathf.Clamp01(tank.LockProgress * 1000f / unlock.ConNum * 0.001f);
                LockProgressValue.text = tank.LockProgress.ToString() + "/" + unlock.ConNum.ToString();
                int cost = unlock.Gold;
                if (cost > (long)PlayerData.instance.playerInfo.goldnum)
                {
                    unlockCostColorString = "[FF0000]{0}[-]";
                }
                UnlockCost.text = string.Format(unlockCostColorString, cost);
                // IsLocked false means the condition is met: the toggle turns on, the unlock
                // effect shows and the lock sprites change to the open pair.
                if (!mTank.IsLocked())
                {
                    LockCondition.text = unlock.ItemName + StringUtil.MEET_CONDITION;
                    ToggleButtonLock.value = true;

                    NGUITools.SetActive(EffectUnlock, true);

                    LockLeft.spriteName = "Tank/Lock2";
                    LockRight.spriteName = "Tank/Lock5";
                }
                else
                {
                    LockCondition.text = unlock.ItemName + StringUtil.UNMEET_CONDITION;
                    ToggleButtonLock.value = false; 

                    NGUITools.SetActive(EffectUnlock, false);

                    LockLeft.spriteName = "Tank/Lock3";
                    LockRight.spriteName = "Tank/Lock4";
                }
            }
            else
            {
                // 购买
                ToggleButtonLock.value = false;
                // Buy mode hides the lock panel and takes the coin price from the tank config.
                NGUITools.SetActive(LockPanel, false);
                LockAndBuy.text = StringUtil.GARAGE_BUY;
                CostType.spriteName = "Common/Cost1";
                int cost = config.Coin;
                if (cost > (long)PlayerData.instance.playerInfo.coinnum)
                {
                    unlockCostColorString = "[FF0000]{0}[-]";
                }
                UnlockCost.text = string.Format(unlockCostColorString, cost);
            }
            // 属性
            TankProperty.Set(tank);
        }
    }
    #endregion

    /// <summary>
    /// 检测本地缓存，以免重复提示购买
    /// </summary>
    private bool CheckLocalData()
    {
        // Daily flags saved from the dialog's IsCheck result. When the flag for the current action
        // is true, no dialog is shown and the method returns true.
        bool upSuccLog = LocalData.instance.GetDaylyValue("Tank_Unlock");
        bool upFailLog = LocalData.instance.GetDaylyValue("Tank_Buy");

        bool bShow = true;
        // 日志存放
        if (mTank.IsDataLocked)
        {
            bShow = upSuccLog;
        }
        else
        {
            bShow = upFailLog;
        }

        #region
        if (!bShow)
        {
            // 提示框生成
            GameObject obj = Instantiate(PrefabPool.instance.GetPrefabByKeyName("CommonUI/DialogComfirm")) as GameObject;

            // 附加脚本
            string typeName = "TankOperateNotice";
            // The dialog logic type is looked up by name through AssemblyManager; if that fails,
            // the component is added by name instead.
            System.Type typeLogic = AssemblyManager.Instance.GetClassTypeByName(typeName);

            if (typeLogic != null)
            {
                obj.AddComponent(typeLogic);
            }
            else
            {
                obj.AddComponent(typeName);
            }
            object control = null;
            control = obj.GetComponent(typeName);
            // typeLogic is replaced with the actual component type, so the reflective calls below
            // bind to it.
            typeLogic = control.GetType();

            object[] param = new object[] { };
            BlueprintUnLockConfig unlock = mTank.GetLockConfig() as BlueprintUnLockConfig;
            BlueprintTankBaseInfo config = mTank.GetConfig() as BlueprintTankBaseInfo;
            // Set receives the price, the formatted notice, an empty string and a currency sprite:
            // the gold unlock price with the diamond sprite, or the coin price with the gold
            // sprite.
            if (mTank.IsDataLocked)
            {
                param = new object[] { unlock.Gold, string.Format(StringUtil.TANK_UNLICK_NOTICE, config.Name), string.Empty, "Common/DiamondSmall" };
            }
            else
            {
                param = new object[] { config.Coin, string.Format(StringUtil.TANK_BUY_NOTICE, config.Name), string.Empty, "Common/GoldSmall" };
            }
            typeLogic.InvokeMember("Set", System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance, null, control, param);

            // On Ok, the dialog's IsCheck value is stored under the key for the tank's state at
            // that moment and ActionTank runs; any other state does nothing.
            Dialog.ShowWindow(obj, true, true, DialogFadeType.FromCenter, delegate(DialogState state)
             {
                 if (state == DialogState.Ok)
                 {
                     // 操作执行
                     bool flag = (bool)typeLogic.InvokeMember("IsCheck", System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance, null, control, null);

                     if (mTank.IsDataLocked)
                     {
                         LocalData.instance.SetDailyValue("Tank_Unlock", flag);
                     }
                     else
                     {
                         LocalData.instance.SetDailyValue("Tank_Buy", flag);
                     }

                     ActionTank();
                 }

             });
        }
        #endregion

        // False means the action waits for the dialog's Ok button.
        return bShow;
    }
}
