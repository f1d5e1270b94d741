/*
 * Shows one coat or sign decoration for a tank in a garage list. SetData works out which of the
 * two it holds, fills the icon, price and time texts, and records the part kind and type for
 * selection events. A click goes through OnClick to the owner's callback and then sets IsSelected,
 * which fires Notice.OnSelectTankChange; OnClickBuyAction then sends an equip or buy message to
 * the server, and only for the selected item. When the remaining equip time is a minute or less,
 * Update re-runs UpdateEquipTime about once per second, and once that time reaches zero it asks
 * the server for fresh tank data one time.
 */
using UnityEngine;
using OzNet;
using OzNet.Client;
using System;
using game_common.net_msg;
/// <summary>
/// 战车装饰因子表。
/// </summary>
public class TankDeckItem : MonoBehaviour
{
    [SerializeField]
    private UISprite Icon;
    [SerializeField]
    private UILableSprite Cost;
    [SerializeField]
    private GameObject Selected;
    [SerializeField]
    private UILabel TextTime;
    [SerializeField]
    private UILabel TextState;
    [SerializeField]
    private UIButton ButtonBuy;

    /// <summary>
    /// Signature of the callback the owning list registers through SetSelectCallback; it receives
    /// the clicked item.
    /// </summary>
    public delegate void OnSelectDeckItem(TankDeckItem item);

    private OnSelectDeckItem onSelectDeckItem;



    /// <summary>
    /// The decoration shown, either a Coat or a Sign; any other BaseObject leaves the icon and
    /// texts untouched in SetData.
    /// </summary>
    private BaseObject      mDeckItemData;
    private TankData        mTankData;
    private UICenterOnClick mCenter;
    private PartType mPartType;
    [HideInInspector]
    public int mType;

    void Awake()
    {
        // Fetched once here; OnCenter expects this component on the same object.
        mCenter = GetComponent<UICenterOnClick>();
        EventDelegate.Add(ButtonBuy.onClick, OnClickBuyAction);
    }

    #region OnClicked
    private void OnClickBuyAction()
    {
        // Only the selected item acts, and SetData must have given it a tank first.
        if (!IsSelected || mTankData == null)
        {
            return;
        }

        // 当前战车不对
        if (TankManager.instance.CurrenTank != null
            && mTankData.type != TankManager.instance.CurrenTank.type)
        {          
            // Decorations can only be changed on the tank currently in use, so any other tank gets
            // an alert with its configured name and nothing is sent.
            BlueprintTankBaseInfo config = BlueprintTankBaseInfo.ReadConfigItem(mTankData.type);
            Dialog.Alert(string.Format(StringUtil.TANK_NOT_FIGHT, config.Name));
            return;
        }

        // The price comes from the config of whichever kind the item holds, and stays 0 when
        // neither the cast nor the config lookup succeeds.
        int price = 0;
        Coat decCoat = mDeckItemData as Coat;
        if (decCoat != null)
        {
            Coats config = decCoat.GetConfig() as Coats;
            if (config != null)
            {
                price = config.Price;
            }
        }

        Sign decSign = mDeckItemData as Sign;
        if (decSign != null)
        {
            Signs config = decSign.GetConfig() as Signs;
            if (config != null)
            {
                price = config.Price;
            }
        }

        // 金币不够, 买不起
        if (!PlayerData.instance.IsEnoughGold(price))
        {
            // This check also applies to owned items, since the price is read from config whether
            // or not the item is owned.
            return;
        }

        if (mDeckItemData != null)
        {
            if (decCoat != null)
            {
                // 装备
                if (decCoat.IsOwned(mTankData) && !decCoat.IsEquipInTank(mTankData))
                {
                    // Owned but not yet on this tank: the equip request goes out and the method
                    // returns, so the buy branch is not reached.
                    game_common.net_msg.MsgEquipCoating msg = new game_common.net_msg.MsgEquipCoating();
                    msg.type = decCoat.Type;
                    OzTcpClient.instance.SendMsg(msg);
                    Dialog.ShowWaiting(string.Empty, float.MaxValue);
                    AudioManager.instance.Play("Buy_Coats", false);
                    Dialog.ShowWaiting(string.Empty, 10f);
                    return;
                }

                // 买
                if (!decCoat.IsOwned(mTankData))
                {
                    // Not owned: the price is checked again against this config before the buy
                    // message is sent.
                    Coats config = decCoat.GetConfig() as Coats;
                    if (PlayerData.instance.IsEnoughGold(config.Price))
                    {
                        game_common.net_msg.MsgBuyCoating msg = new game_common.net_msg.MsgBuyCoating();
                        msg.type = decCoat.Type;
                        OzTcpClient.instance.SendMsg(msg);
                        Dialog.ShowWaiting(string.Empty, float.MaxValue);
                        AudioManager.instance.Play("OffLine_coins", false);
                        Dialog.ShowWaiting(string.Empty, 10f);
                        return;
                    }
                }
            }

            if (decSign != null) 
            {
                // 装备
                if (decSign.IsOwned(mTankData) && !decSign.IsEquipInTank(mTankData))
                {
                    // This branch has no return, but for an owned sign the buy test below is
                    // false, so only one message goes out.
                    game_common.net_msg.MsgEquipSign msg = new game_common.net_msg.MsgEquipSign();
                    msg.type = decSign.Type;
                    OzTcpClient.instance.SendMsg(msg);
                    Dialog.ShowWaiting(string.Empty, float.MaxValue);
                    AudioManager.instance.Play("Buy_Signs", false);
                }
               
                // 买
                if (!decSign.IsOwned(mTankData))
                {

                    game_common.net_msg.MsgBuySign msg = new game_common.net_msg.MsgBuySign();
                    msg.type = decSign.Type;
                    OzTcpClient.instance.SendMsg(msg);
                    Dialog.ShowWaiting(string.Empty, float.MaxValue);
                    AudioManager.instance.Play("OffLine_coins", false);
                    Dialog.ShowWaiting(string.Empty, 10f);
                    return;
                }
            }

          
        }
    }

    /// <summary>
    /// Lets the owner center the list on this item and select it as if it had been clicked.
    /// </summary>
    public void OnCenter()
    {
        mCenter.OnClick();
        OnClick();
    }

    #endregion

    #region MemberFun
    /// <summary>
    /// Setting true shows the highlight and, once SetData has run, fires Notice.OnSelectTankChange
    /// with tank type, part kind and decoration type, even on a repeated true. Setting false only
    /// hides the highlight.
    /// </summary>
    public bool IsSelected
    {
        get
        {
            return bSelcted;
        }
        set
        {
            bSelcted = value;
            if (bSelcted)
            {
                NGUITools.SetActive(Selected, true); 
                if (mTankData != null && mDeckItemData != null)
                {
                    Notice.OnSelectTankChange.Fire(mTankData.type, mPartType, mType);
                }
            }
            else
            {
                NGUITools.SetActive(Selected, false);
            }
        }
    }

    public void SetSelectCallback(OnSelectDeckItem callback)
    {
        this.onSelectDeckItem = callback;
    }

    /// <summary>
    /// Resets the refresh and countdown flags, then fills the widgets. Type 0 has no cost or time,
    /// an owned item shows its remaining equip time, and an unowned one shows its price and full
    /// equip time in minutes.
    /// </summary>
    public void SetData(BaseObject data, TankData tank)
    {
        mDeckItemData = data;
        mTankData     = tank;
        // Cleared so the new item can request one server refresh when its time runs out.
        bHadRefresh = false;
        bLessOneMinute = false;

        Coat decCoat = data as Coat;
        if (decCoat != null)
        {
            mPartType = PartType.Coat;
            mType     = decCoat.Type;
            Icon.spriteName = "Icon/Coat_" + decCoat.Type;
            Icon.MakePixelPerfect();

            // 金属
            if (decCoat.Type == 0)
            {
                // Type 0 gets no cost or timer, only an equip prompt when it is not on the tank.
                // Returning here skips the Sign check below.
                if (!decCoat.IsEquipInTank(mTankData))
                {
                    TextState.text = StringUtil.EQUIP_DECK;
                }
                else
                {
                    TextState.text = string.Empty;
                }
                NGUITools.SetActive(Cost.gameObject, false);
                TextTime.text = string.Empty;
                return;
            }

            // 可装备
            if (decCoat.IsOwned(tank))
            {
                NGUITools.SetActive(Cost.gameObject, false);
                if (!decCoat.IsEquipInTank(mTankData))
                {
                    TextState.text = StringUtil.EQUIP_DECK;
                }
                else
                {
                    TextState.text = string.Empty;
                }
                // Remaining equip seconds. Above 60 the text shows whole minutes, so 150 gives 2.
                // At 60 or below it shows seconds and sets bLessOneMinute, so Update starts the
                // countdown.
                uint time = decCoat.TimeCanEquip - decCoat.TimeHadEquip(mTankData);
                if (time > 60)
                {
                    TextTime.text = string.Format(StringUtil.TIME_BETWEEN_MINUTE, time / 60);
                }
                else
                {
                    bLessOneMinute = true;
                    TextTime.text = StringUtil.NOT_ENOUGH + string.Format(StringUtil.TIME_BETWEEN_SECOND, time);
                }
               
            }
            else //可购买
            {
                NGUITools.SetActive(Cost.gameObject, true);
                TextState.text = StringUtil.BUY_DECK;
                Coats config  = decCoat.GetConfig() as Coats;
                Cost.text = config.Price.ToString();
                // Unowned items show the full TimeCanEquip in minutes, so 600 seconds shows 10.
                TextTime.text = string.Format(StringUtil.TIME_BETWEEN_MINUTE, decCoat.TimeCanEquip / 60);
            }
        }

        Sign decSigin = data as Sign;
        if (decSigin != null)
        {
            // Same layout as the coat branch, using the Sign_ icon prefix and the Signs config.
            mPartType = PartType.Sign;
            mType     = decSigin.Type;
            Icon.spriteName = "Icon/Sign_" + decSigin.Type;
            Icon.MakePixelPerfect();

            if (decSigin.Type == 0)
            {
                if (!decSigin.IsEquipInTank(mTankData))
                {
                    TextState.text = StringUtil.EQUIP_DECK;
                }
                else
                {
                    TextState.text = string.Empty;
                }
                NGUITools.SetActive(Cost.gameObject, false);
                TextTime.text = string.Empty;
                return;
            }

            // 可装备
            if (decSigin.IsOwned(tank))
            {
                NGUITools.SetActive(Cost.gameObject, false);
                if (!decSigin.IsEquipInTank(mTankData))
                {
                    TextState.text = StringUtil.EQUIP_DECK;
                }
                else
                {
                    TextState.text = string.Empty;
                }
                uint time = decSigin.TimeCanEquip - decSigin.TimeHadEquip(mTankData);
                if (time > 60)
                {
                    TextTime.text = string.Format(StringUtil.TIME_BETWEEN_MINUTE, time / 60);
                }
                else
                {
                    bLessOneMinute = true;
                    TextTime.text = StringUtil.NOT_ENOUGH + string.Format(StringUtil.TIME_BETWEEN_SECOND, time);
                }
               
            }
            else //可购买
            {
                NGUITools.SetActive(Cost.gameObject, true);
                TextState.text = StringUtil.BUY_DECK;
                Signs config = decSigin.GetConfig() as Signs;
                Cost.text = config.Price.ToString();
                TextTime.text = string.Format(StringUtil.TIME_BETWEEN_MINUTE, decSigin.TimeCanEquip / 60);
            }
        }
    }

    public void ClearData()
    {

    }

    /// <summary>
    /// The callback runs first and IsSelected is set only after it, so the selection overrides
    /// anything the callback changed on this item. With no callback registered, the click does
    /// nothing.
    /// </summary>
    private void OnClick()
    {
        if (onSelectDeckItem != null)
        {
            onSelectDeckItem(this);
            IsSelected = true;
        }
    }
    #endregion

    /// <summary>
    /// Recomputes the remaining seconds for the held sign or coat and rewrites the time text in the
    /// same format as SetData.
    /// </summary>
    private void UpdateEquipTime()
    {
        uint time = 0;
        Sign decSigin = mDeckItemData as Sign;
        if (decSigin != null)
        {
            time = decSigin.TimeCanEquip - decSigin.TimeHadEquip(mTankData);
            if (time > 60)
            {
                TextTime.text = string.Format(StringUtil.TIME_BETWEEN_MINUTE, time / 60);
            }
            else
            {
                bLessOneMinute = true;
                TextTime.text = StringUtil.NOT_ENOUGH + string.Format(StringUtil.TIME_BETWEEN_SECOND, time);
            }
        }

        Coat decCoat = mDeckItemData as Coat;
        if (decCoat != null)
        {
            time = decCoat.TimeCanEquip - decCoat.TimeHadEquip(mTankData);
            if (time > 60)
            {
                TextTime.text = string.Format(StringUtil.TIME_BETWEEN_MINUTE, time / 60);
            }
            else
            {
                bLessOneMinute = true;
                TextTime.text = StringUtil.NOT_ENOUGH + string.Format(StringUtil.TIME_BETWEEN_SECOND, time);
            }
        }

        // time is a uint, so this holds only at 0. bHadRefresh limits the tank info request to
        // once per SetData, and the request uses the current tank's type, not mTankData.
        if (time <= 0 && !bHadRefresh)
        {
            bHadRefresh = true;
            int type = TankManager.instance.CurrenTank.type;
            game_common.net_msg.MsgUpdateTankInfo msg = new game_common.net_msg.MsgUpdateTankInfo();
            msg.type = type;
            OzTcpClient.instance.SendMsg(msg);
            Dialog.ShowWaiting(string.Empty, 10f);
        }
    }

    bool bSelcted;

    bool bLessOneMinute;
    float timeStamp = 0f;
    bool bHadRefresh = false;
    /// <summary>
    /// While under a minute, the first frame (timeStamp 0) refreshes at once. After that, each time
    /// the accumulated time passes 1 it drops by 1 and refreshes again, so 1.02 becomes 0.02 and
    /// the text updates about once per second.
    /// </summary>
    protected void Update()
    {
        if (bLessOneMinute)
        {
            if (timeStamp >= 60 || timeStamp==0)
            {
                if (timeStamp >= 60)
                {
                    timeStamp -= 60;
                }
                UpdateEquipTime();
            }

            if (bLessOneMinute && timeStamp > 1)
            {
                timeStamp -= 1;
                UpdateEquipTime();
            }
            

            // NGUI's RealTime.deltaTime is used, so the countdown keeps running when the game time
            // scale is changed.
            timeStamp += RealTime.deltaTime;
            
        }

        
    }
}
