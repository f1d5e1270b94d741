/*
 * Drives the fuel purchase window. Set compares the player's energy with the level's cap to choose
 * a full or a recovering state, fills the counts, price and purchase tally, and keeps the server
 * message for BuyEnergy. While recovering, Update counts down one second at a time on a 360-second
 * cycle. Each time the count reaches zero it adds one to local energy and fires a refresh notice.
 */
using UnityEngine;
using game_common.net_msg;
using OzNet.Client;

public class EnergyInCharge : MonoBehaviour
{
    [SerializeField]
    private UILabel Energy;

    [SerializeField]
    private UILabel Coin;

    [SerializeField]
    private UILabel ResetTime;

    [SerializeField]
    private UILabel BuyTimes;

	[SerializeField]
	private UILabel EnergyDesc;

    [SerializeField]
    private UIButton ButtonBuy;

    private uint iTimeLast = 0;

    private float iStartTime = 0;

    private float dTimestamp = 0;

    /// <summary>
    /// True when energy is at or above the cap; it stops the countdown in Update.
    /// </summary>
    private bool bEnough = false;

    private MsgBuyEnergy mBuyEnergy;


    [HideInInspector]
    public GameObject cacheGameObject;

    private void Awake()
    {
        cacheGameObject = this.gameObject;
    }

    public void Set(MsgBuyEnergy buyEnergy)
    {
        PlayerLevel PLevelConfig = PlayerLevel.ReadConfigItem((int)PlayerData.instance.playerInfo.level);
        int current = PlayerData.instance.playerInfo.energy;
        int max = PLevelConfig.Energy;

        if (current >= max)
        {
            bEnough = true;
            NGUITools.SetActive(ResetTime.gameObject, false);
			EnergyDesc.text = "燃料已充满，快去战斗吧!";
            ButtonBuy.isEnabled = false;
        }
        else
        {
            bEnough = false;
			EnergyDesc.text = "燃料恢复中:";
            NGUITools.SetActive(ResetTime.gameObject, true);
            ButtonBuy.isEnabled = true;
            // With no purchases left the button stays disabled even though fuel is not full.
            if (buyEnergy.num <= 0)
            {
                ButtonBuy.isEnabled = false;
            }
        }

        if (!bEnough)
        {
            ResetTime.text = "00:00";

            iTimeLast = PlayerData.instance.playerInfo.cal_energy_time;

            // Seconds left in the current 360-second cycle since the last server recovery time: if
            // 100 seconds have passed, 360 - 100 = 260, which shows as 04:20 with elements 2 and 3
            // read as minutes and seconds.
            iStartTime = (360 - (TimerTicker.instance.time - iTimeLast) % 360);

            string timeString = string.Empty;
            uint[] time = TimerTicker.ConverTimeString((uint)iStartTime);
            uint minutes = time[2];
            uint second = time[3];

            timeString += (minutes > 9 ? minutes + string.Empty : "0" + minutes) + ":" + (second > 9 ? second + string.Empty : "0" + second);
            ResetTime.text = timeString;
        }

        Energy.text = "[ffa629]" + current + "[-]/[c4c1be]" + max + "[-]";
        Coin.text = string.Empty + buyEnergy.gold;
        // Shown as 4 minus num, over 4; BuyEnergy only sends when num is above zero.
        BuyTimes.text = (4 - buyEnergy.num) + "/ 4";
        mBuyEnergy = buyEnergy;
    }

    private void Update()
    {
        dTimestamp += Time.deltaTime;
        if (dTimestamp >= 1 && !bEnough)
        {
            // Subtracting one rather than resetting to zero keeps the fractional remainder, so the
            // countdown doesn't drift with frame times.
            dTimestamp--;
            iStartTime--;
            if (iStartTime <= 0)
            {
                // At zero the remaining time is recomputed from the stored server timestamp
                // instead of restarting at 360.
                iTimeLast = PlayerData.instance.playerInfo.cal_energy_time;
                iStartTime = (360 - (TimerTicker.instance.time - iTimeLast) % 360);

                PlayerData.instance.playerInfo.energy++;
                Notice.OnRefreshLocalData.Fire();
            }

            if (iStartTime > 360)
            {
                iStartTime -= 360;
            }

            string timeString = string.Empty;
            uint[] time = TimerTicker.ConverTimeString((uint)iStartTime);
            uint minutes = time[2];
            uint second = time[3];

            timeString += (minutes > 9 ? minutes + string.Empty : "0" + minutes) + ":" + (second > 9 ? second + string.Empty : "0" + second);
            ResetTime.text = timeString;
        }
    }

    private bool bIsShowing = false;
    public bool IsShow { get { return bIsShowing; } set { bIsShowing = value; } }

    public void BuyEnergy()
    {
        // Set must have run first, since mBuyEnergy comes from it; the request goes out only with
        // purchases left and enough gold.
        if (mBuyEnergy.num > 0 && PlayerData.instance.IsEnoughGold(mBuyEnergy.gold))
        {          
            OzTcpClient.instance.SendMsg(new MsgBuyEnergy() { action = 2, num = mBuyEnergy.num });
            AudioManager.instance.Play("fuel_full");
        }
    }
}
