/*
 * A request message with no fields: the constructor fixes its message id, and Read and Write move
 * no body bytes.
 */
using System;
using ProtoBuf;

namespace game_common.net_msg
{
  [Serializable, ProtoContract(Name=@"MsgRequestCancelGuild")]
  public class MsgRequestCancelGuild : ProtoBuf.Net.Msg
  {
    public MsgRequestCancelGuild()
	{
		_MsgId = 2369969840;
	}

    public override void Read(ProtoBuf.ProtoReader reader)
    {
    }
  
    public override void Write(ProtoBuf.ProtoWriter writer)
    {
    }
  }
  
}
