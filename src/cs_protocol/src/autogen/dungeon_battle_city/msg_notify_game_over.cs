/*
 * A message with no fields: Read consumes nothing and Write emits nothing, leaving only the
 * message id set in the constructor.
 */
using System;
using ProtoBuf;

namespace game_common.net_msg{
	[global::ProtoBuf.ProtoContract(Name = "MsgNotifyGameOver")]
	
	[global::System.Serializable]
	public class MsgNotifyGameOver : global::ProtoBuf.Net.Msg
	{
		public MsgNotifyGameOver()
		{
			_MsgId = (uint)3957632959;
		}
		public override void Read(ProtoBuf.ProtoReader reader)
		{
			
		}
		
		public override void Write(ProtoBuf.ProtoWriter writer)
		{
		}
		}
		}
