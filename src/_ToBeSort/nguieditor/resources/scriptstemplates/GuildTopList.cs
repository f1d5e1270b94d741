/*
 * Drives the guild ranking panel through the TCP client. Start registers handlers for the player's
 * own guild rank and for the top list, and OnDestroy removes them. Each enable sends both requests
 * when player info is present. The responses feed GuildMyRankItem and the CustomGrid, and each
 * list entry's season rank is set from its position.
 */
using UnityEngine;

using ProtoBuf.Net;
using OzNet.Client;
using game_common.net_msg;

public class GuildTopList : MonoBehaviour
{
    [SerializeField]
    private CustomGrid mGrid;
    [SerializeField]
    private GuildMyRankItem mMyGuid;
	// Use this for initialization
	void Start () {
        OzTcpClient.instance.AddMessageListener<MsgResponseGuildRank>(OnResponseGuildRank);
        OzTcpClient.instance.AddMessageListener<MsgResponseGuildTopList>(OnResponseTopList);
        
	}
    void OnEnable()
    {
        // Without player info there is no guild name to send, so nothing is requested and both
        // views keep their previous contents.
        if(PlayerData.instance.playerInfo != null)
        {
            MsgRequestGuildRank myguildMsg = new MsgRequestGuildRank();
            myguildMsg.name = PlayerData.instance.playerInfo.guild_name;
            OzTcpClient.instance.SendMsg(myguildMsg);

            OzTcpClient.instance.SendMsg(new MsgRequestGuildTopList());
            
        }
        
    }
    void OnDestroy()
    {
        // The client singleton may already be gone at teardown, so handlers are removed only while
        // it still exists.
        if (OzTcpClient.instance != null)
        {
            OzTcpClient.instance.RemoveMessageListener<MsgResponseGuildRank>(OnResponseGuildRank);
            OzTcpClient.instance.RemoveMessageListener<MsgResponseGuildTopList>(OnResponseTopList);
        }
    }
    void OnResponseGuildRank(Msg msg, MsgRouter target)
    {
        MsgResponseGuildRank itemdata = msg as MsgResponseGuildRank;
        mMyGuid.SetData(itemdata);
    }

    void OnResponseTopList(Msg msg, MsgRouter target)
    {
        if (mGrid == null)
        {
            return;
        }
        // Old rows are cleared first, so a repeated response replaces the list instead of
        // appending to it.
        mGrid.ClearItem();
        MsgResponseGuildTopList alldata = msg as MsgResponseGuildTopList;
        int count = alldata.list.Count;
        for (int i = 0; i < count; i++)
        {
            GuildSummary itemdata = alldata.list[i];
            // Rank comes from list order and starts at 1: the first entry gets 1 and the fourth
            // gets 4. GuildRankItem uses this to choose a medal or a number.
            itemdata.cur_season_rank = (uint)(i + 1);
            mGrid.AddItem(itemdata);
        }

    }
}
