/*
 * Shows a guild's leadership in three slots. The main slot holds the member whose playerid equals
 * the guild's president id. The two secondary slots hold the first two members whose guild_level
 * is 99, sorted by user name. Hiding plays a fade-out from the left while the window is showing,
 * and the base hide runs only when the fade callback reports the idle phase.
 */
using System.Collections.Generic;
using UnityEngine;
using game_common.net_msg;

public class LegionPostsview : BaseUIControl
{
    [SerializeField]
    private LegionPostItem MainPost;
    [SerializeField]
    private LegionPostItem[] SeconPost;
    [SerializeField]
    OffsetFadeWindow mFadeWindow;
    /// <summary>
    /// Filled lazily by cacheGameObject the first time it is read.
    /// </summary>
    GameObject cacheGo = null;
    private game_common.net_msg.GuildData mGuildData;

    public GameObject cacheGameObject
    {
        get
        {
            if (cacheGo == null)
            {
                cacheGo = gameObject;
            }
            return cacheGo;
        }
    }

    static BetterList<GuildMember>.CompareFunc gx;
    private void Awake()
    {
        base.Awake();
        mFadeWindow.OnFadeFinishCallback = OnFadeFinish;
        // Starts hidden: unless the fade window is already showing, this calls base.UnVisiable
        // directly.
        UnVisiable();
    }

    public void Set(GuildData guilData)
    {
        mGuildData = guilData;
        // All three slots are cleared before refilling, so a null guild, or fewer than two
        // qualifying members, leaves slots empty.
        MainPost.Clear();
        // Expects SeconPost to hold at least two items.
        SeconPost[0].Clear();
        SeconPost[1].Clear();
        if (guilData != null)
        {
            game_common.net_msg.GuildMember[] deputyMembers = SearchDeputyMember();
            // If no member has the president's id, SearchGuildMember returns null and that null is
            // what MainPost receives.
            MainPost.Set(SearchGuildMember(guilData.president));
            if (deputyMembers != null && deputyMembers.Length > 0)
                SeconPost[0].Set(deputyMembers[0]);
            if (deputyMembers != null && deputyMembers.Length > 1)
                SeconPost[1].Set(deputyMembers[1]);
        }
    }

    GuildMember[] SearchDeputyMember()
    {
        List<GuildMember> members = mGuildData.member;
        GuildMember member = null;
        BetterList<GuildMember> mFitMembers = new BetterList<GuildMember>();
        for (int i = 0, iMax = members.Count; i < iMax; i++)
        {
            member = members[i];
            // Only members whose level is exactly 99 are collected; for example, three such
            // members named C, A and B come back ordered A, B, C, and only A and B are shown.
            if (member.guild_level == 99u)
            {
                mFitMembers.Add(member);
            }
        }

        mFitMembers.Sort(
            delegate(GuildMember left, GuildMember right)
            {
                // Uses culture-sensitive string comparison on user_name.
                return string.Compare(left.user_name, right.user_name);
            }
        );
        return mFitMembers.ToArray();
    }

    GuildMember SearchGuildMember(uint playerId)
    {
        List<GuildMember> members = mGuildData.member;
        GuildMember member = null;
        for (int i = 0, iMax = members.Count; i < iMax; i++)
        {
            member = members[i];
            if (member.playerid == playerId)
            {
                break;
            }
            // Reset on every miss, so the loop yields the first match or null when nothing
            // matches.
            member = null;
        }
        return member;
    }

    void OnFadeFinish()
    {
        // Idle means the fade-out has finished, so the deferred base hide runs now.
        if (mFadeWindow.Phase == BaseFadeWindow.DialogPhase.Idle)
        {
            base.UnVisiable();
        }
        if (mFadeWindow.Phase == BaseFadeWindow.DialogPhase.Showing)
        {

        }
    }
    public void Visiable()
    {
        base.Visiable();
    }
    public void UnVisiable()
    {
        // While the window is showing, the hide is deferred: the fade starts here and OnFadeFinish
        // completes it.
        if (mFadeWindow != null && mFadeWindow.Phase == BaseFadeWindow.DialogPhase.Showing)
        {
            mFadeWindow.Fade(false, DialogFadeType.FromLeft);
        }
        else
        {
            base.UnVisiable();
        }
    }
}
