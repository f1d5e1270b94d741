/*
 * Tank detail panel in the garage. Set(Garage) fills the properties and the decoration slot and
 * marks whether this tank is the one in use. Set(Garage, Coat) fills the same parts and updates
 * the timed-buy cost for a coat. Its buttons either request blueprint info before switching the
 * view state or ask the server to make the shown tank the one in use.
 */
using UnityEngine;
using OzNet;
using OzNet.Client;
using System;
using game_common.net_msg;
/// <summary>
/// 坦克详细信息界面。
/// </summary>
public class TankGarageview : BaseUIControl
{
    public enum GarageView
    {
        TankView    = 1,
        CoatView    = 2,
    }
    [SerializeField]
    private TankBaseProperty TankProperty;
    [SerializeField]
    private UIButton ButtonToPart;
    [SerializeField]
    private UIButton ButtonFightTank;
    [SerializeField]
    private TankDecorative Decorative;
    [SerializeField]
    private UIToggle ToggleControl;
    [SerializeField]
    private UIToggle ToggleFight;
    [SerializeField]
    private TimeBuyUpdater TimeBuyer;

    private Garage mGarage;
    private GarageView mViewType;

    void Awake()
    {
        base.Awake();
        EventDelegate.Add(ButtonToPart.onClick, OnClickGotoPartAction);
        EventDelegate.Add(ButtonFightTank.onClick, OnClickEquipTankAction);
    }

    #region EventAction
    private void OnClickGotoPartAction()
    {
        // Blueprint info is requested with type -1 before the next view state is set.
        Dialog.ShowWaiting(string.Empty, 10f);
        MsgUpdateBlueprintInfo msg = new MsgUpdateBlueprintInfo();
        msg.type = -1;
        OzTcpClient.instance.SendMsg(msg);

        ViewManager.instance.ViewNextState = 5;
    }

    private void OnClickEquipTankAction()
    {
        // Nothing is sent until Set has given a garage.
        if (mGarage != null)
        {
            Dialog.ShowWaiting(string.Empty, 10f);
            MsgEquipTank msg = new MsgEquipTank();
            msg.type = mGarage.Type;
            OzTcpClient.instance.SendMsg(msg);
        }
    }
    #endregion

    #region MemberFun
    public void Set(Garage garage)
    {
        mViewType = GarageView.TankView;
        mGarage = garage;
        if (mGarage != null)
        {
            // ToggleControl is on for this overload and off for the coat overload.
            ToggleControl.value = true;

            TankData data = garage.GetNetObject() as TankData;
            if (data != null)
            {
                // The panel is made visible only when the garage holds TankData.
                Visiable();
                // 属性
                TankProperty.Set(data);
                // 装饰
                Decorative.Set(data);

                // ToggleFight reflects whether this tank is the player's current one.
                if (data.type == PlayerData.instance.playerInfo.curtanktype)
                {
                    ToggleFight.value = true;
                }
                else
                {
                    ToggleFight.value = false;
                }
            }
        }
    }

    public void Set(Garage garage, Coat coat)
    {
        mViewType = GarageView.TankView;
        ToggleControl.value = false;
        // Needs a non-null garage; this overload refreshes the panel but does not make it visible.
        TankData data = garage.GetNetObject() as TankData;
        if (data != null)
        {
            // 属性
            TankProperty.Set(data);
            // 装饰
            Decorative.Set(data);

            TimeBuyer.UpdateCost(coat, data);
        }
    }
    #endregion
}
