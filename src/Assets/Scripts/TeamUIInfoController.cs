/*
 * Drives the base-capture HUD: it listens for MsgUpdateBaseRangeInfo from Start until OnDestroy,
 * and each message updates the whole display. progressbar runs from 0 to 200: at or below 0 the
 * fail label replaces the progress sprite, at 200 or above the success label does and mIsFinished
 * is set, and in between the sprite shows. Each message also sets how many tank icons are active
 * per side and places the progress marker and both bars.
 */
using UnityEngine;
using game_common.net_msg;
using ProtoBuf.Net;
using OzNet.Client;

public class TeamUIInfoController : MonoBehaviour
{
    [SerializeField]
    private UnityEngine.GameObject uiSprite = null;

    [SerializeField]
    private UnityEngine.GameObject[] myTeamItems = null;

    [SerializeField]
    private UnityEngine.GameObject[] enemyTeamItems = null;

    [SerializeField]
    private UISprite myProgress;

    [SerializeField]
    private UISprite enmyProgress;

    [SerializeField]
    private Transform mPorgress = null;

    [SerializeField]
    private GameObject mResultLabel;

    /// <summary>
    /// Bar widths run from 18 to 386 and the marker's x from -180 to 180 across progressbar 0 to
    /// 200.
    /// </summary>
    private float mMin = 18;
    private float mMax = 386;
    private float mProgressPos = 180;
    private bool mIsFinished = false;
    // Use this for initialization
    void Start()
    {
        uiSprite.SetActive(false);
        mResultLabel.SetActive(false);
        mIsFinished = false;
        OzTcpClient.instance.AddMessageListener<MsgUpdateBaseRangeInfo>(OnGetBaseRangeInfo);
    }

    void OnDestroy()
    {
        if (OzTcpClient.instance != null)
        {
            OzTcpClient.instance.RemoveMessageListener<MsgUpdateBaseRangeInfo>(OnGetBaseRangeInfo);
        }
    }

    private void OnGetBaseRangeInfo(Msg msg, MsgRouter target)
    {
        if (uiSprite.gameObject == null)
        {
            return;
        }

        MsgUpdateBaseRangeInfo info = msg as MsgUpdateBaseRangeInfo;
        if (info.progressbar <= 0)
        {
            if (!mResultLabel.activeSelf)
            {
                mResultLabel.SetActive(true);
            }
            if (uiSprite.activeSelf)
            {
                uiSprite.SetActive(false);
            }
            mResultLabel.GetComponent<UILabel>().text = StringUtil.BATTLE_FLAG_FAIL;
        }
        else if (info.progressbar >= 200)
        {
            if (!mResultLabel.activeSelf)
            {
                mResultLabel.SetActive(true);
            }
            if (uiSprite.activeSelf)
            {
                uiSprite.SetActive(false);
            }
            mIsFinished = true;
            mResultLabel.GetComponent<UILabel>().text = StringUtil.BATTLE_FLAG_SUCCESS;
        }
        else
        {
            if (mResultLabel.activeSelf)
            {
                mResultLabel.SetActive(false);
            }
            if (!uiSprite.activeSelf)
            {
                uiSprite.SetActive(true);
            }
        }

        // tanknum is indexed by camp number: camp 1 reads its own count from slot 1, and any other
        // camp reads it from slot 2.
        int myteam = PlayerData.instance.myCamp == 1 ? info.tanknum[1] : info.tanknum[2];
        int enemyteam = PlayerData.instance.myCamp == 1 ? info.tanknum[2] : info.tanknum[1];

        // The first N icons are shown and the rest hidden; a count above the array length shows
        // them all.
        for (int i = 0; i < myTeamItems.Length; ++i)
        {
            GameObject item = myTeamItems[i];
            item.SetActive(i < myteam);
        }

        for (int i = 0; i < enemyTeamItems.Length; ++i)
        {
            GameObject item = enemyTeamItems[i];
            item.SetActive(i < enemyteam);
        }

        // Example: progressbar 50 gives t 0.25, marker x -90, own width 18 + 0.25 × 368 = 110, and
        // enemy width 18 + 0.75 × 368 = 294. Mathf.Lerp clamps t, so values outside 0 to 200 stay
        // at the ends.
        float posx = Mathf.Lerp(-mProgressPos, mProgressPos, (float)info.progressbar / 200f);
        mPorgress.localPosition = new Vector3(posx, 2, 0);
        myProgress.width = (int)Mathf.Lerp(mMin, mMax, (float)info.progressbar / 200f);
        enmyProgress.width = (int)Mathf.Lerp(mMin, mMax, (float)(200 - info.progressbar) / 200f);
    }
}
