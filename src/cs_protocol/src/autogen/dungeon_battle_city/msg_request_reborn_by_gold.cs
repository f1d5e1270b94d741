/*
 * A message with no fields: Read reads nothing and Write writes nothing, so an instance carries
 * just the message id its constructor assigns.
 */
using ProtoBuf;

namespace game_common.net_msg{
	[global::ProtoBuf.ProtoContract(Name = "MsgRequestRebornByGold")]
	
	[global::System.Serializable]
	public class MsgRequestRebornByGold : global::ProtoBuf.Net.Msg
	{
		public MsgRequestRebornByGold()
		{
			_MsgId = (uint)1995686880;
		}
		public override void Read(ProtoBuf.ProtoReader reader)
		{
			
		}
		
		public override void Write(ProtoBuf.ProtoWriter writer)
		{
		}
		}
		}
