// 军团职位 (GuildMember.guild_level)
public static class Legion
{
    public enum LegionLevel
    {
        /// <summary>
        /// These explicit values let an integer level of 99 or 100 cast straight to a member.
        /// </summary>
        ViceLeader = 99,
        Leader = 100
    }
}
