/*
 * A request without fields, identified only by the message id set in its constructor; Read and
 * Write do nothing.
 */
using System;
using ProtoBuf;

namespace game_common.net_msg
{
  [Serializable, ProtoContract(Name=@"MsgRequestGuildTopList")]
  public class MsgRequestGuildTopList : ProtoBuf.Net.Msg
  {
    public MsgRequestGuildTopList()
	{
		_MsgId = 2388068757;
	}

    public override void Read(ProtoBuf.ProtoReader reader)
    {
    }
  
    public override void Write(ProtoBuf.ProtoWriter writer)
    {
    }
  }
  
}
