/*
 * A message with no fields: Read does not touch the stream and Write emits nothing, so only the
 * message id set in the constructor travels with an instance.
 */
using System;
using ProtoBuf;

namespace game_common.net_msg{
	[global::ProtoBuf.ProtoContract(Name = "MsgRequestQuitTeam")]
	
	[global::System.Serializable]
	public class MsgRequestQuitTeam : global::ProtoBuf.Net.Msg
	{
		public MsgRequestQuitTeam()
		{
			_MsgId = (uint)4291732292;
		}
		public override void Read(ProtoBuf.ProtoReader reader)
		{
			
		}
		
		public override void Write(ProtoBuf.ProtoWriter writer)
		{
		}
		}
		}
