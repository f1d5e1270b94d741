/*
 * Shows the task list and the time left until the next reset. UpdateTaskInfo fills the fixed set
 * of serialized TaskItem slots from a quest update and refreshes the countdown, which FixedUpdate
 * then renews once a minute. RequestInitInfo sends an empty quest update to the server and blanks
 * the slots until the reply arrives.
 */
using UnityEngine;
using game_common.net_msg;
using OzNet.Client;

public class TaskPanelLogicControl : BaseUIControl {

    [SerializeField]
    private Transform TaskTable;
    [SerializeField]
    private TaskItem[] TaskItemList;
    [SerializeField]
    private UILabel TimeLeft;

    private UITable mTaskTable;
    private int iSize = 0;
    private MsgUpdateQuestInfo mUpdateQuestInfo;

    private float timestamp;
	
    void Awake()
    {
        base.Awake();
    }

    public void UpdateTaskInfo(MsgUpdateQuestInfo updateQuestInfo)
    {
        // update each task item
        int count = updateQuestInfo.questdata.Count;
        iSize = TaskItemList.Length;
        int i = 0;
        for (i = 0; i < iSize; i++)
        {
            TaskItem item = TaskItemList[i];
            // Quests beyond the number of slots are not shown, and unused slots are reset and
            // hidden.
            if (i < count)
            {
                NGUITools.SetActive(item.gameObject, true);
                item.Set(i, updateQuestInfo.questdata[i]);
            }
            else
            {
                item.Reset();
                NGUITools.SetActive(item.gameObject, false);
            }
        }
        mUpdateQuestInfo = updateQuestInfo;
        UpdateTimeInfo();
    }

    public void OnResponseReward()
    {
        // iSize is set only by UpdateTaskInfo, so this loop does nothing until the first update
        // has arrived.
        for (int i = 0; i < iSize; i++)
        {
            TaskItem item = TaskItemList[i];
            item.OnResponseReward(null);
        }
    }

    private void UpdateTimeInfo()
    {
        // Resetting the timer here restarts the one-minute countdown whenever a server update
        // refreshes the text.
        timestamp = 0;
        System.DateTime today = TimerTicker.instance.Now;
        System.DateTime time = TimerTicker.TomorrowUpdatedTime(TimerTicker.instance.time);
        // The three entries are appended as days, hours and minutes.
        int[] deltaTime = TimerTicker.DateTimeDiff(today, time);
        
        string countdown = string.Empty;
        if (deltaTime[0] > 0)
        {
            countdown += string.Empty + deltaTime[0] + "天";
        }

        // Zero parts are dropped, but hours are forced in when nothing precedes them, and minutes
        // likewise: 1 day 0 h 0 min gives "1天", 0 days 2 h 0 min gives "2时", and 0 days 0 h 5 min
        // gives "0时5分".
        if (deltaTime[1] > 0 || string.IsNullOrEmpty(countdown))
        {
            countdown += string.Empty  + deltaTime[1] + "时";
        }

        if (deltaTime[2] > 0 || string.IsNullOrEmpty(countdown))
        {
            countdown += string.Empty + deltaTime[2] + "分";
        }
        TimeLeft.text = countdown;
    }
    
    void FixedUpdate()
    {
        timestamp += Time.fixedDeltaTime;
        if (timestamp >= 60f)
        {
            timestamp -= 60f;
            UpdateTimeInfo();
        }
    }

    public void RequestInitInfo()
    {
        MsgUpdateQuestInfo updateQuestInfo = new MsgUpdateQuestInfo();
        OzTcpClient.instance.SendMsg(updateQuestInfo);
        ClearTaskInfo();
    }

    public void ClearTaskInfo()
    {
        for (int i = 0; i < TaskItemList.Length; i++)
        {
            TaskItem item = TaskItemList[i];
            item.Reset();
            NGUITools.SetActive(item.gameObject, false);
        }
    }
}
