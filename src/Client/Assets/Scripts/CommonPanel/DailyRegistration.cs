/*
 * Shows the daily sign-in calendar from a MsgDailySign, with one SignAwardItem per DailySignIn
 * config row. Rows up to the reached day are marked signed, and the day that can be claimed next
 * is highlighted. It also shows a countdown to when the sign-in cycle resets, and enables the
 * claim button only while today's reward is unclaimed. Claiming sends MsgDailySign with action 2,
 * and ShowGotAward turns a MsgDailySign with action 2 into the common award popup.
 */
using UnityEngine;
using OzNet.Client;
using game_common.net_msg;
using System;

public class DailyRegistration : MonoBehaviour
{
    [SerializeField]
    private UITable Parent;

    [SerializeField]
    private GameObject PreItem;

    [SerializeField]
    private UILabel TimeReset;

    [SerializeField]
    private UIButton ButtonAward;

    [SerializeField]
    private UILabel LabelAward;

    private MsgDailySign mDailySign;

    private BetterList<SignAwardItem> mAwardItems = new BetterList<SignAwardItem>();

    private void Awake()
    {
        ButtonAward.onClick.Add(new EventDelegate(GetAward));
    }

    public void RequestDailySign()
    {
    }

    public void Set(MsgDailySign dailySign)
    {
        NGUITools.SetActive(gameObject, true);

        // Rows are created only for the shortfall, so repeated Set calls reuse existing items.
        // Names are padded to two digits: index 3 becomes AwardItem03 and index 12 stays
        // AwardItem12.
        int list = mAwardItems.size;
        int config = DailySignIn.Size;
        if (list < config)
        {
            for (int i = 0; i < config - list; i++)
            {
                GameObject go = NGUITools.AddChild(Parent.gameObject, PreItem);
                string name = list + i > 9 ? (list + i).ToString() : "0" + (list + i).ToString();
                go.name = "AwardItem" + name;
                mAwardItems.Add(go.GetComponent<SignAwardItem>());
            }
            Parent.Reposition();
        }

        // cnt is the 1-based day number and config id for each row, in creation order.
        int cnt = 1;
        foreach (var item in mAwardItems)
        {
            var info = DailySignIn.ReadConfigItem(cnt);
            // The third argument is true once today's reward has been taken, which is the today ==
            // 0 state shown on the button below.
            item.Set(info, cnt, dailySign.today == 0);
            // Days up to id are signed; for example, id 4 with today 1 marks days 1 to 4 signed
            // and highlights day 5.
            if (cnt <= dailySign.id)
            {
                item.Signed = true;
            }
            else
            {
                item.Signed = false;
                // A time of 0 means there is no sign-in record yet.
                if (dailySign.time == 0)
                {
                    //没有签到纪录，标亮第一个
                    item.Selected = cnt == 1 ? true : false;
                }
                else
                {
                    //今天没有领取并且领取进度正好是前一天，就需要高亮
                    int indexToday = dailySign.id + 1;
                    if (indexToday == cnt && dailySign.today == 1)
                    {
                        item.Selected = true;
                    }
                    else
                    {
                        item.Selected = false;
                    }
                }
            }
            cnt++;
        }

        mDailySign = dailySign;

        // Shown unchanged when there is no sign-in record.
        string time = "30天";

        if (dailySign.time != 0)
        {
            DateTime startdt = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
            startdt = startdt.AddSeconds(dailySign.time);
            DateTime enddt;

            // Both branches end at 05:00. A start before 05:00 adds 28 days and a later one adds
            // 29, so a 10:00 start on the 1st ends at 05:00 on the 30th.
            if (startdt.Hour >= 0 && startdt.Hour < 5)
            {
                // start = 2015-1-3 3:30 注册当日,不包含起始时间
                // end = 2015-2-2 5:00 30天,和签到开始时间同日，包含结束时间
                var tag = startdt.AddDays(28);
                enddt = DateTime.Parse(tag.ToString("yyyy-MM-dd") + " 05:00:00");
            }
            else
            {
                // start = 2015-1-3 5:30
                // end = 2015-2-3 5:00
                var tag = startdt.AddDays(29);
                enddt = DateTime.Parse(tag.ToString("yyyy-MM-dd") + " 05:00:00");
            }

            // 计算重置时间
            var intTime = TimerTicker.DateTimeDiff(TimerTicker.instance.Now, enddt);
            time = string.Empty;
            if (intTime[0] > 0)
            {
                time = string.Empty + intTime[0] + "天";
            }
            if (intTime[1] > 0)
            {
                time += string.Empty + intTime[1] + "时";
            }
        }
        
        // today 0 means the reward was already taken, so the button is disabled; any other value
        // enables it.
        if (dailySign.today == 0)
        {
            LabelAward.text = "已领取";
            ButtonAward.isEnabled = false;
        }
        else
        {
            LabelAward.text = "领取";
            ButtonAward.isEnabled = true;
        }

        TimeReset.text = "签到奖励将在 [FFFF00]" + time + "[-]后重置";
    }

    public void GetAward()
    {
        // Sends the claim only when the last data received says today's reward is claimable.
        if (mDailySign.today == 1)
        {
            OzTcpClient.instance.SendMsg(new MsgDailySign() { action = 2 });
        }
    }

    public void ShowGotAward(MsgDailySign dailysign)
    {
        var dsconfig = DailySignIn.ReadConfigItem(dailysign.id);
        // Unknown config ids produce no popup.
        if (dsconfig == null) return;

        if (dailysign.action == 2)
        {
            BetterList<object> ArrItemID = new BetterList<object>();

            // Builds a two-element [type, amount] pair for award types 1 to 6; any other type
            // leaves the array empty.
            switch (dsconfig.Type)
            {
                case 1:
                    ArrItemID.Add(1);
                    ArrItemID.Add(dsconfig.Num);
                    break;
                case 2:
                    ArrItemID.Add(2);
                    ArrItemID.Add(dsconfig.Num);
                    break;
                case 3:
                    ArrItemID.Add(3);
                    ArrItemID.Add(dsconfig.Num);
                    break;
                case 4:
                    ArrItemID.Add(4);
                    ArrItemID.Add(dsconfig.Num);
                    break;
                case 5:
                    ArrItemID.Add(5);
                    ArrItemID.Add(dsconfig.Num);
                    break;
                case 6:
                    ArrItemID.Add(6);
                    ArrItemID.Add(dsconfig.Num);
                    break;
                default:
                    break;
            }
            Dialog.ShowCommonAward(ArrItemID.ToArray());
        }
    }

    private int GetTodayIndex(uint time)
    {
        var Now = TimerTicker.instance.time;
        var intTime = TimerTicker.ConverTimeString(Now - time);
        return (int)intTime[0];
    }
}
