/*
 * Holds the client's view of its guild and its battle-team invite state as a singleton. Assigning
 * LocalGuildData recalculates the cached president, up to two deputies, the local player's own
 * entry and the rank's config, so those fields are current only after that setter runs. Member
 * lookups scan the list linearly, and OnUpdate must be called each frame for the invite cooldown
 * to count down.
 */
using game_common.net_msg;
using System;
using System.Collections.Generic;
using UnityEngine;


public class LocalGuildInfo
{
    public enum ApplicationState
    {
        Accepted = 1,
        Refused = 2
    }


    public string ApplyGuildName = string.Empty;

    private GuildData mGuildData;
    public GuildMember President;
    public GuildMember Deputy1;
    public GuildMember Deputy2;
    public GuildMember SelfInGuile;
    public GuildConfig LegionConfig;
    public BetterList<GuildMember> BatterInviterList;
    public List<GuildSummary> SearchGuileList;
    public float InviteCoolTime;
    public uint BattleTeamHeader;

    public GuildData LocalGuildData
    {
        get
        {
            return this.mGuildData;
        }
        // Assigning null leaves the cached members and config from the previous data in place.
        set
        {
            this.mGuildData = value;
            this.UpdateGuildData();
        }
    }

    public static LocalGuildInfo instance
    {
        get
        {
            LocalGuildInfo scriptSingleton = NSingleton.GetScriptSingleton<LocalGuildInfo>(true);
            return scriptSingleton;
        }
    }

    public void OnUpdate()
    {
        // Counting stops once the value is at or below zero, so it may end slightly negative.
        if (this.InviteCoolTime > 0f)
        {
            this.InviteCoolTime -= Time.deltaTime;
        }
    }

    public bool IsMemberFull()
    {
        // Needs guild data and a config already set through LocalGuildData; the guild counts as
        // full when its member count reaches the config's maximum.
        return this.mGuildData.member.Count >= this.LegionConfig.MaxPlayerNum;
    }

    private void UpdateGuildData()
    {
        if (this.mGuildData != null)
        {
            this.President = this.SearchGuildMember(this.mGuildData.president);
            GuildMember[] array = this.SearchDeputyMember();
            this.Deputy1 = null;
            this.Deputy2 = null;
            if (array != null && array.Length > 0)
            {
                // Only the first two deputies in name order are kept, and any others are ignored.
                this.Deputy1 = array[0];
            }
            if (array != null && array.Length > 1)
            {
                this.Deputy2 = array[1];
            }
            // Null when the local player id is not in the member list.
            this.SelfInGuile = this.SearchGuildMember(PlayerData.instance.playerId);
            this.LegionConfig = GuildConfig.ReadConfigItem((int)this.mGuildData.rank);
        }
    }

    private GuildMember[] SearchDeputyMember()
    {
        GuildMember[] result;
        if (this.mGuildData == null)
        {
            result = new GuildMember[0];
        }
        else
        {
            List<GuildMember> member = this.mGuildData.member;
            GuildMember guildMember = null;
            BetterList<GuildMember> betterList = new BetterList<GuildMember>();
            int i = 0;
            int count = member.Count;
            while (i < count)
            {
                guildMember = member[i];
                // Members whose guild_level equals 99 are collected as deputies.
                if (guildMember.guild_level == 99u)
                {
                    betterList.Add(guildMember);
                }
                i++;
            }
            // string.Compare gives a culture-aware order, so deputies named "b", "a" and "c"
            // become Deputy1 "a" and Deputy2 "b".
            betterList.Sort((GuildMember left, GuildMember right) => string.Compare(left.user_name, right.user_name));
            result = betterList.ToArray();
        }
        return result;
    }

    public GuildMember SearchGuildMember(uint playerId)
    {
        GuildMember result;
        if (this.mGuildData == null || null == this.mGuildData.member)
        {
            result = null;
        }
        else
        {
            List<GuildMember> member = this.mGuildData.member;
            GuildMember guildMember = null;
            int i = 0;
            int count = member.Count;
            while (i < count)
            {
                guildMember = member[i];
                // Returns the first member with this id; guildMember is cleared on each miss, so a
                // scan with no match yields null.
                if (guildMember.playerid == playerId)
                {
                    break;
                }
                guildMember = null;
                i++;
            }
            result = guildMember;
        }
        return result;
    }

    public void ClearBattleTeamInfo()
    {
        // Zeroes the cooldown and the team leader and drops the inviter list.
        this.InviteCoolTime = 0f;
        this.BattleTeamHeader = 0u;
        this.BatterInviterList = null;
    }
}
