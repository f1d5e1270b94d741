/*
 * Grid row for one guild in the guild top list. SetData casts the untyped grid payload to
 * GuildSummary and fills in the name, score, online and total member counts, leader level icon and
 * leader name. It then shows the season rank as a medal for places 1 to 3 or as text.
 */
using UnityEngine;
using game_common.net_msg;

public class GuildRankItem : GridItem
{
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
    
    public override void SetData( object data)
    {
        // Callers must pass a GuildSummary, because the as-cast gives null for any other type and
        // the fields below are read without a check.
        GuildSummary itemData = data as GuildSummary;
        guildNameText.text = itemData.name;
        scoreText.text = itemData.score.ToString();
        // Shown as online over total, so 5 online of 20 members reads "5/20".
        guildMemberCountText.text = itemData.online_member + "/" + itemData.all_member;
        // The level is zero-padded to three digits, so level 7 picks sprite "Level/dj007".
        leaderLevelIcon.spriteName = string.Format("Level/dj{0:000}", itemData.president_level);
        leaderName.text = itemData.president_name;

        // cur_season_rank is assigned by GuildTopList from the entry's list position before the
        // row is added.
        if (itemData.cur_season_rank == 1)
        {
            rankText.gameObject.SetActive(false);
            rankSprite.gameObject.SetActive(true);
            rankSprite.spriteName = "Rank/Rank1";
        }
        else if (itemData.cur_season_rank == 2)
        {
            rankText.gameObject.SetActive(false);
            rankSprite.gameObject.SetActive(true);
            rankSprite.spriteName = "Rank/Rank2";
        }
        else if (itemData.cur_season_rank == 3)
        {
            rankText.gameObject.SetActive(false);
            rankSprite.gameObject.SetActive(true);
            rankSprite.spriteName = "Rank/Rank3";
        }
        else
        {
            rankSprite.gameObject.SetActive(false);
            rankText.gameObject.SetActive(true);
            rankText.text = itemData.cur_season_rank.ToString();
        }
    }
}
