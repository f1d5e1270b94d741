/*
 * Another field-less request: only the message id set in the constructor identifies it, and its
 * body is empty both ways.
 */
using System;
using ProtoBuf;

namespace game_common.net_msg
{
  [Serializable, ProtoContract(Name=@"MsgRequestGuildApplication")]
  public class MsgRequestGuildApplication : ProtoBuf.Net.Msg
  {
    public MsgRequestGuildApplication()
	{
		_MsgId = 3949045297;
	}

    public override void Read(ProtoBuf.ProtoReader reader)
    {
    }
  
    public override void Write(ProtoBuf.ProtoWriter writer)
    {
    }
  }
  
}
