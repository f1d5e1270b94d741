/*
 * One row of the mail list. Set shows the header, index, send time and text, then picks one of two
 * states by mail state. Unopened mail is masked, with the awards and receive button hidden. Opened
 * mail shows four award slots built from the mail's coin, gold and score, plus an active receive
 * button. The receive button requests the reward for the mail id stored by the last Set, and the
 * GameObject is renamed with a 1 or 0 prefix by state plus the index.
 */
using UnityEngine;

using game_common.net_msg;
public class MailContentItem : MonoBehaviour
{
    [SerializeField]
    UILabel Header;
    [SerializeField]
    UILabel TextIndex;
    [SerializeField]
    UILabel TextTime;
    [SerializeField]
    UILabel Description;
    [SerializeField]
    AccoutBaseItem[] AwardItemList;
    [SerializeField]
    UIButton Recieve;
    [SerializeField]
    GameObject SelectSprite;
    [SerializeField]
    GameObject MaskSprite;
    [SerializeField]
    GameObject TweenSprite;

    MailData mMailData;
    UIPlayTween mTween;
    void Awake()
    {
        Recieve.onClick.Add(new EventDelegate(OnRequestAward));
        // Null when no UIPlayTween is attached to this object; OnTweenFinished checks for that.
        mTween = gameObject.GetComponent<UIPlayTween>();
    }

    void OnRequestAward()
    {
        // 请求领取奖励 
        OzNet.Client.OzTcpClient.instance.SendMsg(new MsgGetMailReward() { id = mMailData.id });
    }

    void OnTweenFinished()
    {
        if (mTween != null)
        {
            mTween.enabled = false;
            mTween.onFinished.Clear();
        }

    }

    public void Set(int index, MailData mailData)
    {
        Header.text = mailData.label;
        // The mail time is a count of seconds after the Unix epoch; for example, 86400 lands one
        // day after it and is then shown as a local time string.
        System.DateTime startTime = System.TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
        startTime = startTime.AddSeconds((double)mailData.time);
        
        TextTime.text = startTime.ToLocalTime().ToString();
        Description.text = mailData.text;
        // A state of 0 is treated as unopened.
        if (mailData.state == 0)
        {
            //邮件没有打开 显示问号
            for (int i = 0; i < 4; i++)
            {
                NGUITools.SetActive(AwardItemList[i].gameObject, false);
            }
            NGUITools.SetActive(Recieve.gameObject, false);
            NGUITools.SetActive(MaskSprite, true);
            gameObject.name = "MailItem1_" + index;
        }
        else
        {
            NGUITools.SetActive(MaskSprite, false);
            DungeonPlayerInfo playerInfo = new DungeonPlayerInfo();
            // Only positive amounts are copied; for example, coin 50, gold 0 and score 10 set
            // add_coin and add_score and leave add_gold at its default.
            if (mailData.coin > 0)
            {
                playerInfo.add_coin = (uint)mailData.coin;
            }

            if (mailData.gold > 0)
            {
                playerInfo.add_gold = (uint)mailData.gold;
            }

            if (mailData.score > 0)
            {
                playerInfo.add_score = (uint)mailData.score;
            }

            for (int i = 0; i < 4; i++)
            {
                NGUITools.SetActive(AwardItemList[i].gameObject, true);
                // Every slot gets the same record along with its own index; AccoutBaseItem.Set
                // decides what each slot shows.
                AwardItemList[i].Set(i, playerInfo, false);
            }

            NGUITools.SetActive(Recieve.gameObject, true);
            gameObject.name = "MailItem0_" + index;
        }
        // Shows the index as passed in; MailSystemDialog numbers rows from 1.
        TextIndex.text = index + string.Empty;
        mMailData = mailData;
    }

    public void Reset()
    {
        // The tween is reset only when the tween sprite is active, and that sprite is hidden at
        // the same time.
        if (NGUITools.GetActive(TweenSprite))
        {
            NGUITools.SetActive(TweenSprite, false);
            mTween.Reset();
        }
    }

    public bool Selected
    {
        set { NGUITools.SetActive(SelectSprite, value); }
    }
}
