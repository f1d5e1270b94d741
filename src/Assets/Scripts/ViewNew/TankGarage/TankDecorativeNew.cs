/*
 * Shows a tank's exclusive (special) coat slot and lets the player equip it. Set picks the coat to
 * show: the equipped coat if it is special, otherwise the first special owned coat in time_coats.
 * It then sets the icons. The button handler equips that coat when possible, asks the server for
 * updated tank info and sets the view manager's next state to 3. Set must run before a click,
 * because the handler reads mTankData.
 */
using UnityEngine;
using OzNet;
using OzNet.Client;
using System;
using game_common.net_msg;
/// <summary>
/// 装饰栏
/// </summary>
public class TankDecorative : MonoBehaviour
{
    [SerializeField]
    private GameObject AddIcon;
    [SerializeField]
    private UISprite CoatIcon;
    [SerializeField]
    private UISprite EquipIcon;
    [SerializeField]
    private UIButton ButtonEquip;

    private TankData    mTankData;
    private Coat        mCoat;

    void Awake()
    {
        EventDelegate.Add(ButtonEquip.onClick, OnClickBuyOrEquipAction);
    }

    #region EventAction
    private void OnClickBuyOrEquipAction()
    {
        // 当前面板供买因子,装饰面板不能操作
        if (GarageConst.garageView == GarageConst.ViewType.COATVIEW)
        {
            // While the garage shows the coat view, this panel ignores clicks.
            return;
        }

        // 一个坦克只能有一个专属因子
        if (mCoat != null && mCoat.IsSpecial())
        {
            // Equips only when the coat is not already on this tank and this tank is the player's
            // current one.
            if (!mCoat.IsEquipInTank(mTankData)
                && mTankData.type == PlayerData.instance.playerInfo.curtanktype)
            {
                MsgEquipCoating msg = new MsgEquipCoating();
                msg.type = mCoat.Type;
                OzTcpClient.instance.SendMsg(msg);
                Dialog.ShowWaiting(string.Empty, float.MaxValue);
                AudioManager.instance.Play("Buy_Coats", false);
            }
        }

        // The tank info request is sent on every click that gets this far, including when no
        // special coat was found.
        MsgUpdateTankInfo msgUpdate = new MsgUpdateTankInfo();
        Dialog.ShowWaiting(string.Empty, 10f);
        msgUpdate.type = mTankData.type;
        OzTcpClient.instance.SendMsg(msgUpdate);

        ViewManager.instance.ViewNextState = 3;
    }
    #endregion

    #region MemberFun
    public void Set(TankData tank)
    {
        mTankData = tank;
        if (mTankData != null)
        {
            mCoat = null;
            //检测坦克现在持有的因子
            mCoat = CoatManager.instance.GetCoatByType(tank.type_curcoating);
            if (mCoat != null && mCoat.IsSpecial())
            {
            }
            else
            {
                mCoat = null;
                // Scans the tank's timed coats for the first special one it owns. mCoat is reset
                // to null on each miss, so it ends null if none match.
                foreach (var item in mTankData.time_coats)
                {
                    mCoat = CoatManager.instance.GetCoatByType(item.type);
                    if ((mCoat).IsSpecial()
                        && mCoat.IsOwned(tank))
                    {
                        break;
                    }
                    else
                    {
                        mCoat = null;
                    }
                }
            }

            // The coat must also have a positive type for its icon to show; otherwise the add icon
            // takes its place.
            if (mCoat != null && mCoat.Type > 0)
            {
                NGUITools.SetActive(CoatIcon.gameObject, true);
                NGUITools.SetActive(AddIcon, false);
                NGUITools.SetActive(EquipIcon.gameObject, true);
                CoatIcon.atlas = mCoat.Atlas;
                CoatIcon.spriteName = "Icon/Coat_" + mCoat.Type;
                // The marker sprite tells an equipped special coat from an owned but unequipped
                // one.
                if (mCoat.IsEquipInTank(tank))
                {
                    EquipIcon.spriteName = "Tank/ZhuanShu2";
                }
                else
                {
                    EquipIcon.spriteName = "Tank/ZhuanShu1";
                }
                
            }
            else
            {
                NGUITools.SetActive(CoatIcon.gameObject, false);
                NGUITools.SetActive(AddIcon, true);
                NGUITools.SetActive(EquipIcon.gameObject, false);
                EquipIcon.spriteName = "Tank/ZhuanShu1";
            }
        }
    }
    #endregion
}
