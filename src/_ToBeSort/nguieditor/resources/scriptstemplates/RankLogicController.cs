/*
 * Switches the ranking screen between the player list and the guild list by activating one and
 * deactivating the other. Activating a list runs its OnEnable, which requests fresh data.
 */
using UnityEngine;
using game_common.net_msg;

public class RankLogicController : BaseUIControl
{
    [SerializeField]
    private PlayerTopList PlayerRank;
    [SerializeField]
    private GuildTopList GuildRank;

    void Start()
    {

    }

    public void ShowPlayerRank()
    {
        NGUITools.SetActive(PlayerRank.gameObject, true);
        NGUITools.SetActive(GuildRank.gameObject, false);
    }

    public void ShowGuildRank()
    {
        NGUITools.SetActive(PlayerRank.gameObject, false);
        NGUITools.SetActive(GuildRank.gameObject, true);
    }

}
