/*
 * Drives the player ranking panel. Start registers handlers for the player's own rank and for the
 * top list, each enable sends both requests, and OnDestroy removes the handlers. The top-list
 * response rebuilds the CustomGrid from the received entries in order, and the rank response goes
 * to PlayerMyRankItem.
 */
using UnityEngine;

using ProtoBuf.Net;
using OzNet.Client;
using game_common.net_msg;

public class PlayerTopList : MonoBehaviour
{
    [SerializeField]
    private CustomGrid mGrid;
    [SerializeField]
    private PlayerMyRankItem myItem;
    // Use this for initialization
    void Start()
    {
        OzTcpClient.instance.AddMessageListener<MsgResponseTopList>(OnResponseTopList);
        OzTcpClient.instance.AddMessageListener<MsgResponseRank>(OnResponseRank);
    }

    void OnEnable()
    {
        // Requests are sent on every enable, so switching back to this list through
        // RankLogicController refreshes both views.
        OzTcpClient.instance.SendMsg(new MsgRequestRank());
        OzTcpClient.instance.SendMsg(new MsgRequestTopList());
        
    }
    void OnDestroy()
    {
        if (OzTcpClient.instance != null)
        {
            OzTcpClient.instance.RemoveMessageListener<MsgResponseTopList>(OnResponseTopList);
            OzTcpClient.instance.RemoveMessageListener<MsgResponseRank>(OnResponseRank);
        }
    }

    void OnResponseTopList(Msg msg, MsgRouter target)
    {
        if (mGrid == null)
        {
            return;
        }
        // Clearing first keeps a repeated response from duplicating rows.
        mGrid.ClearItem();
        MsgResponseTopList alldata = msg as MsgResponseTopList;
        int count = alldata.list.Count;
        for (int i = 0; i < count; i++)
        {
            TopListData itemdata = alldata.list[i];
            mGrid.AddItem(itemdata);
        }
    }
    void OnResponseRank(Msg msg, MsgRouter target)
    {
        MsgResponseRank itemdata = msg as MsgResponseRank;
        myItem.SetData(itemdata);
    }
}
