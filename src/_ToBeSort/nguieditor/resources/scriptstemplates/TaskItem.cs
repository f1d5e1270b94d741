/*
 * One quest row. Set fills in the reward icon and amount, the quest text from the Quest config
 * with the goal count substituted, and the progress bar, and shows the claim button only for state
 * 1. Claiming plays a sound, sends MsgGetQuestReward and shows a waiting dialog. OnResponseReward
 * then disables the button and shows the award, but only when a request is pending and data is
 * still set.
 */
using UnityEngine;
using System;
using OzNet.Client;
using game_common.net_msg;

public class TaskItem : MonoBehaviour
{
    [SerializeField]
    private UISprite AwardType;
    
    [SerializeField]
    private UILabel AwardNum;

    [SerializeField]
    private UILabel AwardText;

    [SerializeField]
    private UILabel AwardExText;

    [SerializeField]
    private UISlider AwardProgress;

    [SerializeField]
    private UILabel AwardProgressText;

    [SerializeField]
    private GameObject AwardButton;

    QuestData mData;
    bool bRequestReward;

    /// <summary>
    /// Indexed directly by rewardtype, so rewardtype must be between 0 and 3.
    /// </summary>
    string[] TypeName = { string.Empty, "Task/GoldIcon", "Task/ScoreIcon", "Task/CoinIcon" };
    
    void Awake()
    {
        
    }

    public void Set(int index, QuestData data)
    {
        AwardType.spriteName = TypeName[data.rewardtype];
        AwardType.MakePixelPerfect();

        Quest info = Quest.ReadConfigItem(data.type);

        AwardNum.text = string.Empty + data.reward;
        // Every "%s" in the config text becomes the goal count, so "Win %s battles" with aimtime 5
        // reads "Win 5 battles".
        AwardText.text = string.Empty + info.Text.Replace("%s", data.aimtime.ToString());
        AwardExText.text = string.Empty + info.ExText;
        // curtime 3 of aimtime 5 gives 0.6. An aimtime of 0 makes this float division give
        // infinity or NaN instead of throwing.
        AwardProgress.value = (float)data.curtime / (float)data.aimtime;
        AwardProgressText.text = string.Empty + data.curtime + "/" + data.aimtime;

        // State 1 means the reward can be claimed. The button is shown and re-enabled, and the
        // extra text and progress count are hidden.
        if (data.state == 1)
        {
            NGUITools.SetActive(AwardButton, true);
            AwardButton.GetComponent<UIButton>().isEnabled = true;
            NGUITools.SetActive(AwardExText.gameObject, false);
            NGUITools.SetActive(AwardProgressText.gameObject, false);
        }
        else
        {
            NGUITools.SetActive(AwardButton, false);
            NGUITools.SetActive(AwardExText.gameObject, true);
            NGUITools.SetActive(AwardProgressText.gameObject, true);
        }

        // Stored last, so the request and response handlers always use the data from the latest
        // Set.
        mData = data;
    }

    public void Reset()
    {
        // Clearing the data makes a later OnResponseReward do nothing for this row.
        mData = null;
    }

    public void OnRequestReward()
    {
        AudioManager.instance.Play("Quest_Complete", false);
        MsgGetQuestReward msg = new MsgGetQuestReward();
        msg.type = mData.type;
        OzTcpClient.instance.SendMsg(msg);
        Dialog.ShowWaiting(string.Empty, float.MaxValue);
        // Marks this row as the one waiting for the reward reply.
        bRequestReward = true;
    }

    public void OnResponseReward(GameObject go = null)
    {
        // Rows that did not request, or that were Reset, ignore the call. The flag is cleared
        // first, so a repeated call shows the award only once.
        if(mData != null && bRequestReward)
        {
            bRequestReward = false;
            AwardButton.GetComponent<UIButton>().isEnabled = false;
            Dialog.ShowCommonAward(mData.rewardtype,mData.reward);
        }
    }
}
