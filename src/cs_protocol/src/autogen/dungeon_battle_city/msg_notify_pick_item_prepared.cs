/*
 * A message with no fields: Read leaves the stream untouched and Write writes nothing, so an
 * instance holds only the message id assigned in its constructor.
 */
using System;
using ProtoBuf;

namespace game_common.net_msg{
	[global::ProtoBuf.ProtoContract(Name = "MsgNotifyPickItemPrepared")]
	
	[global::System.Serializable]
	public class MsgNotifyPickItemPrepared : global::ProtoBuf.Net.Msg
	{
		public MsgNotifyPickItemPrepared()
		{
			_MsgId = (uint)558141307;
		}
		public override void Read(ProtoBuf.ProtoReader reader)
		{
			
		}
		
		public override void Write(ProtoBuf.ProtoWriter writer)
		{
		}
		}
		}
