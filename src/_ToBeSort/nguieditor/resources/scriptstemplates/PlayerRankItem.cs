/*
 * Grid row for one player in the player top list. SetData caches the TopListData payload and fills
 * in the name, score, level sprite, guild name and rank. OnClick later reports the cached player
 * id to the shared click handler.
 */
using UnityEngine;
using game_common.net_msg;

public class PlayerRankItem : GridItem
{
    [SerializeField]
    private UILabel playerNameText;
    [SerializeField]
    private UISprite playerLevelSprite;
    [SerializeField]
    private UILabel scoreText;
    [SerializeField]
    private UILabel rankText;
    [SerializeField]
    private UISprite rankSprite;
    [SerializeField]
    private UISprite guildIcon;
    [SerializeField]
    private UILabel guildNameText;

    /// <summary>
    /// Kept so OnClick knows which player this row stands for. It stays null until SetData runs.
    /// </summary>
    TopListData mData;
    public override void SetData(object data)
    {
        mData = data as TopListData;
        playerNameText.text = mData.name;
        scoreText.text = mData.score.ToString();
        // The level is zero-padded to three digits, so level 12 gives "Level/dj012".
        playerLevelSprite.spriteName = string.Format("Level/dj{0:000}", mData.level);

        // A player without a guild shows the LEGION_EMPTY text.
        if (string.IsNullOrEmpty(mData.guild_name))
        {
            guildNameText.text = StringUtil.LEGION_EMPTY;
        }
        else
        {
            guildNameText.text = mData.guild_name;
        }

        // The rank is taken as sent by the server, unlike the guild list, which assigns it from
        // position. Ranks 1 to 3 show a medal sprite, and other values show the number.
        if (mData.rank == 1)
        {
            rankText.gameObject.SetActive(false);
            rankSprite.gameObject.SetActive(true);
            rankSprite.spriteName = "Rank/Rank1";
        }
        else if (mData.rank == 2)
        {
            rankText.gameObject.SetActive(false);
            rankSprite.gameObject.SetActive(true);
            rankSprite.spriteName = "Rank/Rank2";
        }
        else if (mData.rank == 3)
        {
            rankText.gameObject.SetActive(false);
            rankSprite.gameObject.SetActive(true);
            rankSprite.spriteName = "Rank/Rank3";
        }
        else
        {
            rankSprite.gameObject.SetActive(false);
            rankText.gameObject.SetActive(true);
            rankText.text = mData.rank.ToString();
        }
    }

    public void OnClick()
    {
        // A row clicked before it has data does nothing.
        if (mData == null)
        {
            return;
        }
        if (PlayerInfoLogicController.onClickPlayerRankItem != null)
        {
            PlayerInfoLogicController.onClickPlayerRankItem(mData.playerid);
        }
    }
}
