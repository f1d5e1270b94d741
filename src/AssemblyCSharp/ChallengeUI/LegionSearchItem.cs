/*
 * Grid cell for one guild search result. SetData fills the labels from a GuildSummary. The request
 * action sends a join request by guild name, records that name as the pending application and
 * opens a waiting dialog.
 */
using UnityEngine;

using game_common.net_msg;
public class LegionSearchItem : GridItem
{
    [SerializeField]
    UILabel IndexLabel;
    [SerializeField]
    UILabel Name;
    [SerializeField]
    UILabel Description;
    [SerializeField]
    UILabel Score;
    [SerializeField]
    UILabel Member;
    [SerializeField]
    UILabel State;
    [SerializeField]
    UISprite Icon;
    [SerializeField]
    UILabel JionState;
    [SerializeField]
    UIButton RequestButton;

    Transform mCacheTrans;
    GameObject mCacheGo;
    GuildSummary mGuildSummary;
    int index;
    public override void Init()
    {
        mCacheTrans = transform; 
        mCacheGo = gameObject;
        // Falls back to the label inside the request button when no JionState label is assigned.
        if (JionState == null)
        {
            JionState = RequestButton.GetComponentInChildren<UILabel>();
        }
    }

    public int Index
    {
        get { return index; }
    }

    public override void SetData(object data)
    {
        // Data that is not a GuildSummary leaves the labels unchanged but sets mGuildSummary to
        // null, which makes OnRequesteAction do nothing.
        GuildSummary item = data as GuildSummary;
        if (item != null)
        {
            // description
            Name.text = item.name + " [66AA66] [i]Lv" + item.rank + "[/i]";
            Description.text = item.info;
            Score.text = item.score.ToString();
            int maxTotleMember = GuildConfig.ReadConfigItem((int)item.rank).MaxPlayerNum;
            // Shows online/all/capacity, with capacity read from the guild config for the guild's
            // rank; for example, 3 online, 12 members and capacity 20 gives "3/12/20".
            Member.text = item.online_member + "/" + item.all_member + "/" + maxTotleMember;
            // A free_join of 0 shows manual verification; any other value shows automatic.
            State.text = item.free_join == 0 ? StringUtil.VERIFY_MANUALLY : StringUtil.VERIFY_AUTOMATIC;

            string applyName = PlayerData.instance.playerInfo.apply_guild;
            // The button reads as waiting only when the player's pending application names this
            // exact guild.
            if (!string.IsNullOrEmpty(applyName) && string.Compare(applyName, item.name) == 0)
            {
                JionState.text = StringUtil.JION_WAIT;
            }
            else
            {
                JionState.text = StringUtil.JION_REQUEST;
            }
        }
        mGuildSummary = item;
    }

    public void OnRequesteAction()
    {
        if (mGuildSummary != null)
        {
            OzNet.Client.OzTcpClient.instance.SendMsg(new MsgRequestJoinGuild
            {
                name = mGuildSummary.name
            });
            LocalGuildInfo.instance.ApplyGuildName = mGuildSummary.name;
            Dialog.ShowWaiting(string.Empty, 10f);
        }
    }
}
