/*
 * Shows the local player's own ranking row. The rank text comes from the server response, while
 * name, level, score and guild come from PlayerData. Later top-list entries with the same player
 * id refresh the score and guild.
 */
using UnityEngine;
using game_common.net_msg;

public class PlayerMyRankItem : MonoBehaviour
{
    [SerializeField]
    private UILabel playerName;
    [SerializeField]
    private UISprite playerLevelSprite;
    [SerializeField]
    private UILabel rankLabel;
    [SerializeField]
    private UILabel scoreText;
    [SerializeField]
    private UILabel guildNameText;

    public void SetData(MsgResponseRank data)
    {
        rankLabel.text = data.rank_str;
        PlayerInfo myinfo = PlayerData.instance.playerInfo;
        playerName.text = myinfo.name;
        playerLevelSprite.spriteName = string.Format("Level/dj{0:000}", myinfo.level);
        scoreText.text = myinfo.score.ToString();
        // A missing guild name shows the StringUtil.LEGION_EMPTY text instead of a blank label.
        if (string.IsNullOrEmpty(myinfo.guild_name))
        {
            guildNameText.text = StringUtil.LEGION_EMPTY;
        }
        else
        {
            guildNameText.text = myinfo.guild_name;
        }
    }
    public void SetTopListData(TopListData data)
    {
        // Only the entry whose id matches the local player changes this row, and all other entries
        // are ignored.
        if (data.playerid == PlayerData.instance.playerId)
        {
            scoreText.text = data.score.ToString();
            guildNameText.text = data.guild_name;
        }
    }
    public void OnClickMyRankItem()
    {
        // The click is forwarded with the local player's id only while a handler is subscribed.
        if (PlayerInfoLogicController.onClickPlayerRankItem != null)
        {
            PlayerInfoLogicController.onClickPlayerRankItem(PlayerData.instance.playerId);
        }
    }
}
