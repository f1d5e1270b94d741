/*
 * Shows the player's own guild row in the guild ranking. When the response carries no guild name,
 * the row shows the join-guild panel instead of the guild info. Otherwise it fills in the name and
 * shows the rank, either as a medal sprite for the top three or as a plain number.
 */
using UnityEngine;
using game_common.net_msg;

public class GuildMyRankItem : MonoBehaviour
{
    [SerializeField]
    private GameObject JoinGuildObj;
    [SerializeField]
    private GameObject GuildInfoObj;
    [SerializeField]
    private UILabel guildNameText;
    [SerializeField]
    private UILabel guildMemberCountText;
    [SerializeField]
    private UILabel scoreText;
    [SerializeField]
    private UISprite leaderLevelIcon;
    [SerializeField]
    private UILabel leaderName;
    [SerializeField]
    private UILabel rankText;
    [SerializeField]
    private UISprite rankSprite;

    public void SetData(MsgResponseGuildRank itemData)
    {
        // A null or empty name is treated as the player having no guild. In that case only the two
        // panels are switched, and no label is touched.
        if (string.IsNullOrEmpty(itemData.name))
        {
            this.JoinGuildObj.SetActive(true);
            this.GuildInfoObj.SetActive(false);
        }
        else
        {
            this.JoinGuildObj.SetActive(false);
            this.GuildInfoObj.SetActive(true);
            guildNameText.text = itemData.name;

            // Ranks 1 to 3 replace the text label with a medal sprite named after the rank, so
            // rank 2 shows "Rank/Rank2". Any other value, including 0, shows the number as text.
            if (itemData.rank == 1)
            {
                rankText.gameObject.SetActive(false);
                rankSprite.gameObject.SetActive(true);
                rankSprite.spriteName = "Rank/Rank1";
            }
            else if (itemData.rank == 2)
            {
                rankText.gameObject.SetActive(false);
                rankSprite.gameObject.SetActive(true);
                rankSprite.spriteName = "Rank/Rank2";
            }
            else if (itemData.rank == 3)
            {
                rankText.gameObject.SetActive(false);
                rankSprite.gameObject.SetActive(true);
                rankSprite.spriteName = "Rank/Rank3";
            }
            else
            {
                rankSprite.gameObject.SetActive(false);
                rankText.gameObject.SetActive(true);
                rankText.text = itemData.rank.ToString();
            }
        }
    }
}
