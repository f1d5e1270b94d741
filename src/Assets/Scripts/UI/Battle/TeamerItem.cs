/*
 * Shows one team slot with a tank icon, tank name and player name, and lets the team leader kick
 * the shown player by clicking it. Set fills the slot and hooks the click handler, and Reset
 * empties it and unhooks the handler. SetTeamInviteMember resets every slot before calling Set,
 * which keeps one handler per slot.
 */
using UnityEngine;

using game_common.net_msg.cmd_msg;
using game_common.net_msg;
using game_common.net_msg.cmd;

public class TeamerItem : MonoBehaviour
{
    [SerializeField]
    private UISprite TankIcon;
    [SerializeField]
    private UILabel TankName;
    [SerializeField]
    private UILabel UserName;

    private GuildMember mGuildMember;

    private UIButton mItemButton;

    public void Set(GuildMember member)
    {
        mGuildMember = member;
        if (member != null)
        {
            int type = (int)member.tank_type;
            BlueprintTankBaseInfo baseInfo = BlueprintTankBaseInfo.ReadConfigItem(type);
            string name = string.Empty;
            if (baseInfo != null)
            {
                name = baseInfo.Name;
            }
            // The sprite name is built from the tank type, so type 3 gives "Icon/Tank_3". The tank
            // name stays empty when no blueprint config exists.
            TankIcon.spriteName = "Icon/Tank_" + type; 
            TankName.text = name;
            UserName.text = member.name;
        }

        if (mItemButton == null)
        {
            mItemButton = GetComponent<UIButton>();
        }

        if (mItemButton != null)
        {
            EventDelegate.Add(mItemButton.onClick, OnClickTeamerItem);
        }
    }

    public void Reset()
    {
        TankIcon.spriteName = string.Empty;
        TankName.text = StringUtil.LEGION_VACANCY;
        UserName.text = string.Empty;
        mGuildMember = null;

        if (mItemButton != null)
        {
            EventDelegate.Remove(mItemButton.onClick, OnClickTeamerItem);
        }
    }
      
    /// <summary>
    /// 踢人
    /// </summary>
    void OnClickTeamerItem()
    {
        
        // A kick goes out only from a filled slot, only for someone other than the player, and
        // only when the player is the team leader.
        if (mGuildMember != null 
            && mGuildMember.playerid != PlayerData.instance.playerId
            && LocalGuildInfo.instance.BattleTeamHeader == PlayerData.instance.playerId
            )
        {
            OzNet.Client.OzTcpClient.instance.SendMsg(new MsgRequestKickTeamMember() { team_id = mGuildMember.playerid });

            Dialog.Alert(string.Format(StringUtil.BATTLE_KICK_PLAYER, mGuildMember.name));

            Dialog.ShowWaiting(string.Empty, 10.0f);
        }
    }
}
