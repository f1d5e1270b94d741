/*
 * Fills one rank row from a CommonListSummary and lets a click request that player's entry in the
 * activity list. Set binds the widgets on first use, then shows either the summary's values or
 * LEGION_EMPTY placeholders.
 */
using UnityEngine;
using game_common.net_msg;
using OzNet.Client;

public class HegemonyRankItemDynamic : DynamicComponent
{
    #region 界面对象

    /// <summary>
    /// 排名图标
    /// </summary>
    private UISprite dynamic_RankIcon;

    /// <summary>
    /// 排名文字
    /// </summary>
    private UILabel dynamic_RankText;

    /// <summary>
    /// 等级
    /// </summary>
    private UISprite dynamic_Level;

    /// <summary>
    /// 玩家名字
    /// </summary>
    private UILabel dynamic_Name;

    /// <summary>
    /// 胜利
    /// </summary>
    private UILabel dynamic_Victory;

    /// <summary>
    /// 毁灭数
    /// </summary>
    private UILabel dynamic_DestroyTimes;

    /// <summary>
    /// 积分
    /// </summary>
    private UILabel dynamic_Score;

    private GameObject dynamic_ClickObje;

    #endregion

    #region 数据对象

    private CommonListSummary mData;

    #endregion

    #region 函数部分

    public void Set(CommonListSummary summary)
    {
        mData = summary;

        // bInit comes from DynamicComponent. Init runs before any widget is touched, so the first
        // Set works on a fresh row.
        if (!bInit)
        {
            Init();
        }

        if (mData != null)
        {
            dynamic_Name.text = mData.name;
            dynamic_Score.text = mData.score.ToString();
            NGUITools.SetActive(dynamic_Level.gameObject, true);

            // The level is zero-padded to three digits: int3 = 7 gives "Level/dj007" and 12 gives
            // "Level/dj012". Values above 999 keep all their digits.
            dynamic_Level.spriteName = string.Format("Level/dj{0:000}", mData.int3);
            // 毁灭数
            dynamic_DestroyTimes.text = mData.int2.ToString();
            // 胜利场次
            dynamic_Victory.text = mData.int1.ToString();

            // 排名
            if (mData.rank == 1)
            {
                // Ranks 1 to 3 replace the text with a medal sprite; any other rank, including
                // zero or negative values, is shown as plain text.
                dynamic_RankText.gameObject.SetActive(false);
                dynamic_RankIcon.gameObject.SetActive(true);
                dynamic_RankIcon.spriteName = "Rank/Rank1";
            }
            else if (mData.rank == 2)
            {
                dynamic_RankText.gameObject.SetActive(false);
                dynamic_RankIcon.gameObject.SetActive(true);
                dynamic_RankIcon.spriteName = "Rank/Rank2";
            }
            else if (mData.rank == 3)
            {
                dynamic_RankText.gameObject.SetActive(false);
                dynamic_RankIcon.gameObject.SetActive(true);
                dynamic_RankIcon.spriteName = "Rank/Rank3";
            }
            else
            {
                dynamic_RankIcon.gameObject.SetActive(false);
                dynamic_RankText.gameObject.SetActive(true);
                dynamic_RankText.text = mData.rank.ToString();
            }
        }
        else
        {
            // A null summary sets every field to LEGION_EMPTY and hides the level and rank icon,
            // so a reused row shows no stale data.
            dynamic_Name.text = StringUtil.LEGION_EMPTY;
            dynamic_Score.text = StringUtil.LEGION_EMPTY;
            NGUITools.SetActive(dynamic_Level.gameObject, false);
            dynamic_RankIcon.gameObject.SetActive(false);
            dynamic_RankText.gameObject.SetActive(true);
            dynamic_RankText.text = StringUtil.LEGION_EMPTY;
            dynamic_DestroyTimes.text = StringUtil.LEGION_EMPTY;
            dynamic_Victory.text = StringUtil.LEGION_EMPTY;
        }

        if (dynamic_ClickObje != null)
        {
            // Assigned rather than added, so calling Set repeatedly keeps a single handler.
            UIEventListener.Get(dynamic_ClickObje).onClick = OnClick;
        }
    }

    private void OnClick(GameObject go)
    { 
        // Reads mData at click time, so the request targets the most recent summary given to Set.
        // A click on an empty row sends nothing.
        if(mData != null)
        {
            OzTcpClient.instance.SendMsg(new MsgRequestCommonListSummary()
            {
                common_list_name = EnrollCommon.ActivityName1,
                playerid = mData.playerid
            });
        }
    }

    #endregion
}
