/*
 * Registers a group of message types with a MsgFactory by calling RegCreator once per type. The
 * calls cover the five classes defined alongside this file and further player-related messages.
 * Register must run on a factory before that factory is relied on for these types.
 */
namespace game_common.net_msg
{
using System.Net.Sockets;
using ProtoBuf.Net;
using ProtoBuf;

/// <summary>
/// Holds only the static Register entry point. Instances carry no state.
/// </summary>
public class PlayerMsg_register
{
    public PlayerMsg_register()
    {
    }

    /// <summary>
    /// Makes one generic RegCreator call per type in a fixed order. Adding a new message type means
    /// adding a line here, or the factory will not know about it.
    /// </summary>
    public static void Register(MsgFactory factory)
    {
        factory.RegCreator<PlayerInfo>();
        factory.RegCreator<TankSummary>();
        factory.RegCreator<PlayerSummary>();
        factory.RegCreator<MsgNewHand>();
        factory.RegCreator<MsgChat>();
        factory.RegCreator<MsgUpdatePlayer>();
        factory.RegCreator<MsgPayNotice>();
        factory.RegCreator<MsgChangeName>();
        factory.RegCreator<MsgChangeNameNeedMoney>();
        factory.RegCreator<MsgExchangePrize>();
        factory.RegCreator<MsgServerReturn>();
        factory.RegCreator<MsgClientReturn>();
        factory.RegCreator<MsgOldInfo>();
        factory.RegCreator<MsgRefresh>();
        factory.RegCreator<MsgResponseRefresh>();
        factory.RegCreator<MsgReconnect>();
        factory.RegCreator<MsgUpdateQuestInfo>();
        factory.RegCreator<MsgGetQuestReward>();
        factory.RegCreator<MsgNewbieGuild>();
        factory.RegCreator<MsgReqCriticalEle>();
        factory.RegCreator<MsgResponCriticalEle>();
        factory.RegCreator<MsgBuyEnergy>();
        factory.RegCreator<MsgGetLevelReward>();
        factory.RegCreator<MsgNewMail>();
        factory.RegCreator<MsgGetMailReward>();
        factory.RegCreator<MsgMailInfo>();
        factory.RegCreator<MsgOffLineReward>();
        factory.RegCreator<MsgClientReady>();
        factory.RegCreator<MsgDailySign>();
        factory.RegCreator<MsgServerTime>();
        factory.RegCreator<MsgClientError>();
        factory.RegCreator<MsgUpdateBagInfo>();
        factory.RegCreator<MsgUseItem>();
        factory.RegCreator<MsgPlayerGuideStep>();
    }

}

}
