/*
 * A message with no fields: Read consumes nothing and Write emits nothing, so an instance carries
 * nothing beyond the message id set in the constructor.
 */
using System;
using ProtoBuf;

namespace game_common.net_msg{
	[global::ProtoBuf.ProtoContract(Name = "MsgNotifyCheat")]
	
	[global::System.Serializable]
	public class MsgNotifyCheat : global::ProtoBuf.Net.Msg
	{
		public MsgNotifyCheat()
		{
			_MsgId = (uint)2712924923;
		}
		public override void Read(ProtoBuf.ProtoReader reader)
		{
			
		}
		
		public override void Write(ProtoBuf.ProtoWriter writer)
		{
		}
		}
		}
