/// <summary>
/// Row model for the invite list. It is shared by the grid cells and the selector.
/// </summary>
public class TeamInviteMember
{
    /// <summary>
    /// 邀请成员
    /// </summary>
    public game_common.net_msg.GuildMember Member;

    /// <summary>
    /// 已经邀请进入神坑
    /// </summary>
    public bool Invited;

    /// <summary>
    /// 不能更改
    /// </summary>
    public bool UnCheckable;
}
