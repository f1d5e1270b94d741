/*
 * A message with no fields: Read takes nothing from the stream and Write adds nothing, so the
 * constructor's message id is all it carries.
 */
using System;
using ProtoBuf;

namespace game_common.net_msg{
	[global::ProtoBuf.ProtoContract(Name = "MsgNotifyKickTeamMember")]
	
	[global::System.Serializable]
	public class MsgNotifyKickTeamMember : global::ProtoBuf.Net.Msg
	{
		public MsgNotifyKickTeamMember()
		{
			_MsgId = (uint)107471785;
		}
		public override void Read(ProtoBuf.ProtoReader reader)
		{
			
		}
		
		public override void Write(ProtoBuf.ProtoWriter writer)
		{
		}
		}
		}
