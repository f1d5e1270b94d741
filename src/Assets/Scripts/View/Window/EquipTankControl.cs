/*
 * Controls the equip panel for a tank, coating or sign. Set records the object, its index and its
 * kind, picks the panel face and resets the timer state, and the equip button then sends the
 * matching equip request. For coatings and signs with a nonzero index, Update refreshes the
 * remaining-time text about once a minute, then about once a second when under a minute is left.
 * When the time runs out, UpdateEquipTime asks the server once for fresh tank info.
 */
using UnityEngine;
using game_common.net_msg;
using OzNet;
using OzNet.Client;

public class EquipTankControl : BaseUIControl
{
	[SerializeField]
	private UIButton EquipButton;
	
	[SerializeField]
	private UILabel EquipContent;
	
	[SerializeField]
	private UIButton EquipButton2;
	
	[SerializeField]
	private UILabel EquipContent2;
	
	[SerializeField]
	private UILabel EquipTime;
	
	[SerializeField]
	private UISlider EquipTimeSlider;

	private UIToggle EquipPanelType;

	private WindowFadeColor mWindowFade;
	
	protected PartType mType;
	
	protected int mIndex;

	protected BaseObject baseObj;
	
	private bool bLessOneMinute;
	
	private bool bHadRefresh;
	
	private float timeStamp;
	
	private void Awake()
	{
        EquipPanelType = GetComponent<UIToggle>();
		// Replaces the serialized slider with the first UISlider found on this object or its
		// children.
		EquipTimeSlider = GetComponentInChildren<UISlider>();
		mWindowFade = GetComponent<WindowFadeColor>();
		base.Awake();
	}
	
	//窗口正反面切换
	public void FadeToCenter(bool inFade)
	{
		if(mWindowFade != null && gameObject.activeInHierarchy)
		{
			mWindowFade.FadeToCenter(inFade);
		}
	}
	
	public void Set(BaseObject obj, int index)
	{
		// These are exact type checks: an object that is neither exactly Tank nor exactly Coat
		// falls to the Sign branch and is cast to Sign.
		if(obj.GetType() == typeof(Tank))
		{
			mType = PartType.Tank;
			EquipPanelType.value = true;
			Tank thistank = obj as Tank;
		}
		else if(obj.GetType() == typeof(Coat))
		{
			mType = PartType.Coat;
			Coat thiscoat = obj as Coat;
			if(thiscoat.Type != 0)
			{
				EquipPanelType.value = false;
			}
			else
			{
				EquipPanelType.value = true;
			}
		}
		else
		{
			mType = PartType.Sign;
			Sign thissign = obj as Sign;
			if(thissign.Type != 0)
			{
				EquipPanelType.value = false;
			}
			else
			{
				EquipPanelType.value = true;
			}
		}
		baseObj = obj;
		mIndex = index;
		// A zero timestamp makes the next Update refresh the time text at once, and clearing the
		// two flags re-arms the per-second mode and the one-time server refresh.
		timeStamp = 0;
		bLessOneMinute = false;
		bHadRefresh = false;

	}
	
	protected void UpdateEquip(bool equip)
	{
		string txt = "未装备";
		if(equip)
		{
			txt = "已经装备";
		}
		else
		{
			txt = "立即装备";
		}
		EquipContent.text = txt;
		EquipContent2.text = txt;
		EquipButton.isEnabled = !equip;
		EquipButton2.isEnabled = !equip;
	}

	public void OnCkickButtonEquipAction()
	{
		switch(mType)
		{
		case PartType.Tank:
            OnRequestEquipTank();
            break;
		case PartType.Coat:
            OnRequestEquipCoat();
            break;
		case PartType.Sign:
            OnRequestEquipSign();
            break;
		default:
			break;
		}
	}
	
	private void OnRequestEquipTank()
	{
		TankBaseInfo config = TankBaseInfo.ReadConfigItem(baseObj.Type);
		int id = 0;
		if(config != null)
		{
			id = config.Type;
		}
		MsgEquipTank msg = new MsgEquipTank();
		msg.type = id;
		OzTcpClient.instance.SendMsg(msg);
		Dialog.ShowWaiting();
		AudioManager.instance.Play("Buy_Tank");
	}
	
	private void OnRequestEquipCoat()
	{
		Coats config = baseObj.GetConfig() as Coats;
		int id = 0;
		if(config != null)
		{
			id = config.Type;
		}
		
		MsgEquipCoating msg = new MsgEquipCoating();
		msg.type = id;
		OzTcpClient.instance.SendMsg(msg);
		Dialog.ShowWaiting();
		AudioManager.instance.Play("Buy_Coats");
	}
	
	private void OnRequestEquipSign()
	{
		Signs config = baseObj.GetConfig() as Signs;
		int id = 0;
		if(config != null)
		{
			id = config.Type;
		}
		
		MsgEquipSign msg = new MsgEquipSign();
		msg.type = id;
		OzTcpClient.instance.SendMsg(msg);
		Dialog.ShowWaiting();
		AudioManager.instance.Play("Buy_Signs");
	}
	
	protected void Update()
	{
		if(mIndex == 0)
		{
			return;
		}
		if(mType == PartType.Coat || mType == PartType.Sign)
		{
			// timeStamp is zero only on the first frame after Set, so the text is filled
			// immediately, then again each time 60 seconds pile up.
			if(timeStamp >= 60 || timeStamp == 0)
			{
				if(timeStamp >= 60)
				{
					timeStamp -= 60;
				}
				UpdateEquipTime();
			}
			// In the last minute each second over one is taken off, so the text refreshes about
			// every second and timeStamp stays below 60.
			if(bLessOneMinute && timeStamp > 1)
			{
				timeStamp --;
				UpdateEquipTime();
			}
			
			timeStamp += RealTime.deltaTime;
		}
	}
	
	protected void UpdateEquipTime()
	{
		uint totalTime = 0;
		uint time = 0;
		if(baseObj.GetType() == typeof(Coat))
		{
			Coat c = baseObj as Coat;
			totalTime = c.TimeCanEquip;
			time = totalTime;
		}
		else if(baseObj.GetType() == typeof(Sign))
		{
			Sign s = baseObj as Sign;
			totalTime = s.TimeCanEquip;
			time = totalTime;
		}
		
		if(time <= 60)
		{
			bLessOneMinute = true;
			// bHadRefresh limits the tank info request to once per Set, even though this runs
			// every second in the last minute.
			if(time <= 0 && !bHadRefresh)
			{
				bHadRefresh = true;
				int type = TankManager.instance.CurrenTank.type;
				MsgUpdateTankInfo cmd = new MsgUpdateTankInfo();
				cmd.type = type;
				OzTcpClient.instance.SendMsg(cmd);
			}
		}
		
		EquipTime.text = string.Empty;
		// Days, hours and minutes are appended only when nonzero and seconds are never shown; with
		// elements 0 to 2 as days, hours and minutes, 3700 seconds reads 1时1分.
		uint[] u = TimerTicker.ConverTimeString(time);
		if(u[0] > 0)
		{
			EquipTime.text = string.Empty + u[0] + "天";
		}
		if(u[1] > 0)
		{
			EquipTime.text += string.Empty + u[1] + "时";
		}
		if(u[2] > 0)
		{
			EquipTime.text += string.Empty + u[2] + "分";
		}
		EquipTimeSlider.value = (float)time * 0.1f / ((float)totalTime * 0.1f);
	}
}
