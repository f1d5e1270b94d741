/*
 * Drives one shop row for a time-limited tank coating: it shows either a buy price with the full
 * duration, or an owned/equipped state with a countdown and progress bar, and sends buy or equip
 * requests to the server. UpdateCost must run first, because it sets mCoat and mTank, and Update
 * does nothing until both are set. After that, Update refreshes the countdown every 60 seconds,
 * switches to about once a second when under a minute remains, and at zero asks the server once
 * for fresh tank info.
 */
using UnityEngine;
using game_common.net_msg;
using System;
using OzNet.Client;

public class TimeBuyUpdater : MonoBehaviour
{
    [SerializeField]
    UIToggle EquipBuy;

    [SerializeField]
    UILableSprite BuyCost;

    [SerializeField]
    UILabel LeftTime;

    [SerializeField]
    UIButton ButtonBuy;

    [SerializeField]
    UIButton ButtonEquip;

    [SerializeField]
    UILabel EquipState;

    [SerializeField]
    UISlider TimeProgress; 

	protected Coat mCoat;
    protected game_common.net_msg.TankData mTank;

    private bool bLessOneMinute;
    private bool bHadRefresh;

	private float timeStamp;

	/// <summary>
	/// The button, label and slider fields are serialized references and must be assigned in the
	/// inspector before Awake wires the click handlers.
	/// </summary>
	void Awake()
	{
		EventDelegate.Add(ButtonBuy.onClick, OnRequestBuyCoat);
		EventDelegate.Add(ButtonEquip.onClick, OnRequestEquipCoat);
	}

	void OnRequestEquipCoat()
	{
		// Does nothing if the coat is already equipped on this tank. It then only proceeds for the
		// tank that is currently selected for battle.
		if(mCoat.IsEquipInTank(mTank))
			return;
        //请求当前坦克类型
        if (mTank.type != PlayerData.instance.playerInfo.curtanktype)
        {
            BlueprintTankBaseInfo bpInfo = BlueprintTankBaseInfo.ReadConfigItem(mTank.type);
            Dialog.Alert(string.Format(StringUtil.TANK_NOT_FIGHT,bpInfo.Name));
            return;
        }
        
        Coats coat = mCoat.GetConfig() as Coats;
        // If the config is not a Coats entry, type stays 0 and that is what gets sent.
        int type = 0;
        if(coat!=null)
        {
            type = coat.Type;
        }

        MsgEquipCoating msg = new MsgEquipCoating();
        msg.type = type;
        OzTcpClient.instance.SendMsg(msg);
        // The waiting dialog is opened with no effective timeout, and nothing in this class closes
        // it.
        Dialog.ShowWaiting(string.Empty, float.MaxValue);
        AudioManager.instance.Play("Buy_Coats", false);
	}

	void OnRequestBuyCoat()
	{
		if(mCoat.IsOwned(mTank))
			return;
        //请求当前坦克类型
        if (mTank.type != PlayerData.instance.playerInfo.curtanktype)
        {
            BlueprintTankBaseInfo bpInfo = BlueprintTankBaseInfo.ReadConfigItem(mTank.type);
            Dialog.Alert(string.Format(StringUtil.TANK_NOT_FIGHT, bpInfo.Name));
            return;
        }

        Coats coat = mCoat.GetConfig() as Coats;
        int price = 0;
        int type = 0;
        if(coat!=null)
        {
            price = coat.Price;
            type = coat.Type;
        }

        MsgBuyCoating msg = new MsgBuyCoating();
        msg.type = type;
        OzTcpClient.instance.SendMsg(msg);
        Dialog.ShowWaiting(string.Empty, float.MaxValue);
        AudioManager.instance.Play("OffLine_coins", false);
	}

    /// <summary>
    /// Only an object whose exact runtime type is Coat is handled, so subclasses fall through.
    /// Owned coats show their equip state and countdown, and unowned ones show the price and full
    /// duration.
    /// </summary>
    public void UpdateCost(BaseObject obj,game_common.net_msg.TankData data)
    {
        mTank = data;

		int cost = 0;

		if(obj.GetType() == typeof(Coat))
		{
        	mCoat = obj as Coat;
			if(mCoat.IsOwned(mTank))
			{
				EquipBuy.value = false;
				if(mCoat.IsEquipInTank(mTank))
					EquipState.text = StringUtil.TANK_BUY_STATE2;
				else
					EquipState.text = StringUtil.TANK_BUY_STATE1;

				UpdateEquipTime();
			}
			else
			{
            	EquipBuy.value = true;
            	Coats coat = mCoat.GetConfig() as Coats;
            	if(coat!=null)
            	{
                	cost = coat.Price;
            	}

				BuyCost.text = string.Empty + cost;
				UpdateLeftTime();
			}
		}

        // These flags are cleared after the display refresh above, so the next Update re-evaluates
        // them, and a newly assigned coat can trigger its own one-time tank refresh.
        bLessOneMinute = false;
        bHadRefresh = false;
	}

	/// <summary>
	/// Shows the coat's full usable duration for an unowned coat. Each day, hour and minute part
	/// that is zero is left out, so an array of 1, 0, 5 shows only the day and minute text.
	/// </summary>
	void UpdateLeftTime()
	{
		uint time = mCoat.TimeCanEquip;

		uint[] timeDayHourMinute = TimerTicker.ConverTimeString(time);

		LeftTime.text = string.Empty;

		if(timeDayHourMinute[0] > 0)
			LeftTime.text = string.Format(StringUtil.TIME_BETWEEN_DAY, timeDayHourMinute[0]);
		if(timeDayHourMinute[1] > 0)
			LeftTime.text += string.Format(StringUtil.TIME_BETWEEN_HOUR, timeDayHourMinute[1]);
		if(timeDayHourMinute[2] > 0)
			LeftTime.text += string.Format(StringUtil.TIME_BETWEEN_MINUTE, timeDayHourMinute[2]);
	}

	void UpdateEquipTime()
	{
		uint totaltime = 0;
		uint lefttime = 0;

		// A coat of type 0 has no time limit, so its countdown label is blanked.
		if(mCoat.Type == 0)
		{
			LeftTime.text = string.Empty;
			return;
		}

		totaltime = mCoat.TimeCanEquip;
		// Both values are unsigned, so the check below for 0 or less only matches exactly zero.
		lefttime = totaltime - mCoat.TimeHadEquip(mTank);

        //刷新数据 先获取坦克信息
        if (lefttime <= 60)
        {
            bLessOneMinute = true;
            // bHadRefresh limits this to one MsgUpdateTankInfo per UpdateCost call. It sends the
            // current tank's type rather than mTank's.
            if (lefttime <= 0 && !bHadRefresh)
            {
                bHadRefresh = true;
                int type = TankManager.instance.CurrenTank.type;
                MsgUpdateTankInfo msg = new MsgUpdateTankInfo();
                msg.type = type;
                OzTcpClient.instance.SendMsg(msg);
            }
        }

		uint[] timeDayHourMinute = TimerTicker.ConverTimeString(lefttime);
		
		LeftTime.text = string.Empty;
		
		if(timeDayHourMinute[0] > 0)
			LeftTime.text = string.Format(StringUtil.TIME_BETWEEN_DAY, timeDayHourMinute[0]);
		if(timeDayHourMinute[1] > 0)
			LeftTime.text += string.Format(StringUtil.TIME_BETWEEN_HOUR, timeDayHourMinute[1]);
		if(timeDayHourMinute[2] > 0)
			LeftTime.text += string.Format(StringUtil.TIME_BETWEEN_MINUTE, timeDayHourMinute[2]);

        // The two 0.1 factors cancel, so this is the elapsed fraction: with 3600 total and 900
        // left, the bar reads 1 - 900/3600 = 0.75.
        TimeProgress.value = 1 - (float)lefttime * 0.1f / ((float)totaltime*0.1f);
	}

	void Update()
	{
        if (mCoat == null || mTank == null)
            return;

		if(mCoat.Type == 0 || !mCoat.IsOwned(mTank))
			return;

		// timeStamp is still 0 on the first frame, so the first refresh happens at once, and after
		// that once every 60 accumulated seconds.
		if(timeStamp >= 60 || timeStamp == 0)
		{
			if(timeStamp >= 60)
				timeStamp -= 60;
			UpdateEquipTime();
		}

        // Under a minute this takes 1 second off per refresh, so the display updates about every
        // second and timeStamp never climbs back to 60.
        if (bLessOneMinute && timeStamp > 1)
        {
            timeStamp -= 1;
            UpdateEquipTime();
        }

		timeStamp += RealTime.deltaTime;
	}
}
