/*
 * Runs a small ranking widget that slides between a player panel and a guild panel. It switches
 * every 15 seconds, or at once when either panel is dragged, and requests the matching top list
 * each time. Each list is requested at most once per 10 seconds, with a separate timer per list.
 * Responses arrive through listeners registered in Start and removed in OnDestroy, and they fill
 * the label arrays with names in rank order. Clicking a panel fires a switch to the matching full
 * rank view.
 */
using UnityEngine;
using game_common.net_msg;
using CodeGame;
using CodeGame.Server;
using CodeGame.Server.P2P;
using CodeGame.Server.Match;
using CodeGame.Shared;
using CodeGame.Shared.Map;
using CodeGame.Shared.Object;
using CodeGame.Shared.Core;
using CodeGame.Shared.Collide;
using SelvaVik.Client;
using OzNet.Client;
using ProtoBuf;
using ProtoBuf.Net;

public class RankControl : MonoBehaviour
{
    private enum ActionType { Players, Legions }
    private const float GET_INFO_TIME = 10;     // 10秒内最多请求一次
    private const float CHANGE_TIME = 15;       // 15秒切换一次面板
    /// <summary>
    /// Both timers start at the threshold, so the first request made in Start is sent immediately
    /// rather than throttled.
    /// </summary>
    private float mPlayerRankTimer = GET_INFO_TIME;
    private float mGuildRankTimer = GET_INFO_TIME;

    [SerializeField]
    private GameObject LegionPanel;
    [SerializeField]
    private GameObject PersonPanel;

    [SerializeField]
    private TweenPosition PersonTween;
    [SerializeField]
    private TweenPosition LegionTween;

    [SerializeField]
    private UILabel[] playerRankLabel;

    [SerializeField]
    private UILabel[] guildRankLabel;

    /// <summary>
    /// Seconds since the last panel switch. UpdateTweenShow resets it, so a manual drag restarts
    /// the 15-second cycle.
    /// </summary>
    private float mTimeUpdate = 0;
    private float dTimeStamp = 0;
    private bool bTweenItem = false;

    private ActionType mCurrType;

    /// <summary>
    /// Both panels share one drag handler, which tells them apart by the GameObject passed in.
    /// </summary>
    void Awake()
    {
        UIEventListener.Get(LegionPanel).onClick = OnClickLegionAction;
        UIEventListener.Get(PersonPanel).onClick = OnClickPersonAction;
        UIEventListener.Get(LegionPanel).onDrag = OnDrag;
        UIEventListener.Get(PersonPanel).onDrag = OnDrag;
    }

    void Start()
    {
        OzTcpClient.instance.AddMessageListener<MsgResponseTopList>(OnResponsePlayerTopList);
        OzTcpClient.instance.AddMessageListener<MsgResponseGuildTopList>(OnResponseGuildTopList);
        UpdateTweenShow(ActionType.Players);
        GetPlayerTopList();
    }

    void OnDestroy()
    {
        if (OzTcpClient.instance != null)
        {
            OzTcpClient.instance.RemoveMessageListener<MsgResponseTopList>(OnResponsePlayerTopList);
            OzTcpClient.instance.RemoveMessageListener<MsgResponseGuildTopList>(OnResponseGuildTopList);
        }
    }

    /// <summary>
    /// In the Players view the person panel slides from x=-210 to 0 while the legion panel slides
    /// from 0 to 210, and the Legions view reverses both moves. Both tweens use the person panel's
    /// current y, so the two panels move along the same row.
    /// </summary>
    private void UpdateTweenShow(ActionType type)
    {
        mCurrType = type;
        float duration = 0.3f;
        if (mCurrType == ActionType.Players)
        {
            Transform player = PersonPanel.transform;
            Transform legion = LegionPanel.transform;

            PersonTween.from = new Vector3(-210, player.localPosition.y, 0);
            PersonTween.to = new Vector3(0, player.localPosition.y, 0);
            PersonTween.duration = duration;
            // Resetting before PlayForward restarts each tween from its new start point, even if
            // it was still playing.
            PersonTween.ResetToBeginning();
            PersonTween.PlayForward();

            LegionTween.from = new Vector3(0, player.localPosition.y, 0);
            LegionTween.to = new Vector3(210, player.localPosition.y, 0);
            LegionTween.duration = duration;

            LegionTween.ResetToBeginning();
            LegionTween.PlayForward();
        }
        else
        {
            Transform player = PersonPanel.transform;
            Transform legion = LegionPanel.transform;

            PersonTween.from = new Vector3(0, player.localPosition.y, 0);
            PersonTween.to = new Vector3(-210, player.localPosition.y, 0);
            PersonTween.duration = duration;
            PersonTween.ResetToBeginning();
            PersonTween.PlayForward();

            LegionTween.from = new Vector3(210, player.localPosition.y, 0);
            LegionTween.to = new Vector3(0, player.localPosition.y, 0);
            LegionTween.duration = duration;

            LegionTween.ResetToBeginning();
            LegionTween.PlayForward();
        }
        mTimeUpdate = 0;
    }

    /// <summary>
    /// The direction of the drag is ignored: dragging the person panel always brings in legions,
    /// and dragging the legion panel brings back players.
    /// </summary>
    private void OnDrag(GameObject go, Vector2 delta)
    {
        if (go == PersonPanel)
        {
            UpdateTweenShow(ActionType.Legions);
            GetGuildTopList();
        }
        else
        {
            UpdateTweenShow(ActionType.Players);
            GetPlayerTopList();
        }
    }

    private void OnClickLegionAction(GameObject obj)
    {
        Notice.OnSwitchToView.Fire((int)GameState.GuildRank);
    }

    private void OnClickPersonAction(GameObject obj)
    {
        Notice.OnSwitchToView.Fire((int)GameState.ScoreRank);
    }


    /// <summary>
    /// Both request timers advance every frame whichever panel is showing, so switching back after
    /// 15 seconds always passes the 10-second throttle.
    /// </summary>
    void Update()
    {
        mPlayerRankTimer += Time.deltaTime;
        mGuildRankTimer += Time.deltaTime;

        mTimeUpdate += Time.deltaTime;
        // When the cycle elapses the widget shows the opposite panel and requests that panel's
        // list.
        if (mTimeUpdate > CHANGE_TIME)
        {
            mTimeUpdate -= CHANGE_TIME;
            if (mCurrType == ActionType.Legions)
            {
                UpdateTweenShow(ActionType.Players);
                GetPlayerTopList();
            }
            else
            {
                UpdateTweenShow(ActionType.Legions);
                GetGuildTopList();
            }
        }

    }


    /// <summary>
    /// Throttle example: a call 4 seconds after the last send finds 4 &lt; 10 and returns without
    /// sending. The timer resets only when a request actually goes out.
    /// </summary>
    private void GetPlayerTopList()
    {
        if (mPlayerRankTimer < GET_INFO_TIME)
        {
            return;
        }
        mPlayerRankTimer = 0;
        // Two requests are sent, but only the top-list response is handled in this class.
        OzTcpClient.instance.SendMsg(new MsgRequestRank());
        OzTcpClient.instance.SendMsg(new MsgRequestTopList());
    }

    private void GetGuildTopList()
    {
        if (mGuildRankTimer < GET_INFO_TIME)
        {
            return;
        }
        // The guild rank request needs the player's guild name. When playerInfo is null nothing is
        // sent and the timer is not reset, so the next call tries again immediately.
        if (PlayerData.instance.playerInfo != null)
        {
            mGuildRankTimer = 0;
            MsgRequestGuildRank msg = new MsgRequestGuildRank();
            msg.name = PlayerData.instance.playerInfo.guild_name;
            OzTcpClient.instance.SendMsg(msg);

            OzTcpClient.instance.SendMsg(new MsgRequestGuildTopList());
        }
    }

    /// <summary>
    /// Labels are filled in order from the list. With 5 labels and 3 entries, labels 0–2 get names
    /// and labels 3–4 get the empty placeholder; entries beyond the label count are ignored.
    /// </summary>
    private void OnResponsePlayerTopList(Msg msg, MsgRouter target)
    {
        MsgResponseTopList topList = msg as MsgResponseTopList;

        int len = topList.list.Count;

        for (int i = 0; i < playerRankLabel.Length; i++)
        {
            UILabel label = playerRankLabel[i];
            if (i < len)
            {
                TopListData data = topList.list[i];
                label.text = data.name;
            }
            else
            {
                label.text = StringUtil.LEGION_EMPTY;
            }
        }
    }

    /// <summary>
    /// Uses the same fill rule as the player list, but with guild summaries.
    /// </summary>
    private void OnResponseGuildTopList(Msg msg, MsgRouter target)
    {
        MsgResponseGuildTopList guildtopList = msg as MsgResponseGuildTopList;

        int len = guildtopList.list.Count;

        for (int i = 0; i < guildRankLabel.Length; i++)
        {
            UILabel label = guildRankLabel[i];
            if (i < len)
            {
                GuildSummary data = guildtopList.list[i];
                label.text = data.name;
            }
            else
            {
                label.text = StringUtil.LEGION_EMPTY;
            }
        }
    }
}
