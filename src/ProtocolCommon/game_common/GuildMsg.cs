/*
 * Registers the guild message types with a caller-supplied ProtoBuf.Net.MsgFactory in one static
 * call.
 */
namespace game_common.net_msg {
/// <summary>
/// Holds only the static Register method; its public constructor does nothing.
/// </summary>
public class GuildMsg_register {

	public GuildMsg_register() {
	}

	/// <summary>
	/// Makes one RegCreator call per type: the five shared record types first, then thirteen
	/// request and response pairs starting with create-guild. The method keeps no state, so the
	/// registrations live in the factory passed in.
	/// </summary>
	static public void Register(ProtoBuf.Net.MsgFactory factory) {
		factory.RegCreator<GuildMember>();
		factory.RegCreator<GuildData>();
		factory.RegCreator<GuildSummary>();
		factory.RegCreator<GuildRankRange>();
		factory.RegCreator<GuildRankList>();
		factory.RegCreator<MsgRequestCreateGuild>();
		factory.RegCreator<MsgResponseCreateGuild>();
		factory.RegCreator<MsgRequestSetGuild>();
		factory.RegCreator<MsgResponseSetGuild>();
		factory.RegCreator<MsgRequestSetGuildMember>();
		factory.RegCreator<MsgResponseSetGuildMember>();
		factory.RegCreator<MsgRequestSearchGuild>();
		factory.RegCreator<MsgResponseSearchGuild>();
		factory.RegCreator<MsgRequestJoinGuild>();
		factory.RegCreator<MsgResponseJoinGuild>();
		factory.RegCreator<MsgRequestGuildData>();
		factory.RegCreator<MsgResponseGuildData>();
		factory.RegCreator<MsgRequestCancelGuild>();
		factory.RegCreator<MsgResponseCancelGuild>();
		factory.RegCreator<MsgRequestExamineGuildApplication>();
		factory.RegCreator<MsgResponseExamineGuildApplication>();
		factory.RegCreator<MsgRequestGuildApplication>();
		factory.RegCreator<MsgResponseGuildApplication>();
		factory.RegCreator<MsgRequestGuildRank>();
		factory.RegCreator<MsgResponseGuildRank>();
		factory.RegCreator<MsgRequestGuildTopList>();
		factory.RegCreator<MsgResponseGuildTopList>();
		factory.RegCreator<MsgRequestGuildSummary>();
		factory.RegCreator<MsgResponseGuildSummary>();
		factory.RegCreator<MsgRequestRecommandGuild>();
		factory.RegCreator<MsgResponseRecommandGuild>();
	}

}
}
