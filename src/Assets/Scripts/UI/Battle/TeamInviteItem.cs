/*
 * Grid cell that shows one invitable guild member's name and fighting capacity with a selection
 * toggle. Init must run before toggle changes are reported. Each change is passed to
 * onSelectChanged together with the member stored by SetData.
 */
using UnityEngine;

public class TeamInviteItem : GridItem
{
    //等级
    [SerializeField]
    private UISprite VIPLevel;
    //玩家名字
    [SerializeField]
    private UILabel PlayerName;

    //玩家战力
    [SerializeField]
    private UILabel PlayerCombat;

    [SerializeField]
    private UIToggle ToggleSelect;
    //玩家选项
    private TeamInviteMember mGuildMember;

    public delegate void OnSelectChanged(TeamInviteMember member, bool value); 
    public OnSelectChanged onSelectChanged;

    public override void SetData(object data)
    {
        TeamInviteMember temp = data as TeamInviteMember;
        mGuildMember = temp;
        // Data that is not a TeamInviteMember clears the stored member and leaves the labels and
        // the toggle unchanged.
        if (temp != null)
        {
            PlayerName.text = temp.Member.name;
            PlayerCombat.text = temp.Member.fighting_capacity.ToString();
            ToggleSelect.value = temp.Invited;
        } 
    }

    public override void Init()
    {
        EventDelegate.Add(ToggleSelect.onChange, OnCheckInvite);
    }

    private void OnCheckInvite()
    {
        if (onSelectChanged != null)
        {
            onSelectChanged.Invoke(mGuildMember, ToggleSelect.value);
        }
    }
}
