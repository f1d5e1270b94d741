/*
 * A message with no payload fields: Read and Write do nothing, so the only thing this class sets
 * is the fixed id the constructor stores in _MsgId.
 */
namespace game_common.net_msg{

using System;

[Serializable, ProtoBuf.ProtoContract(Name=@"MsgRequestCheckServer")]
public class MsgRequestCheckServer : ProtoBuf.Net.Msg
{

  public MsgRequestCheckServer()
  {
    this._MsgId = 1118505738u;
  }

  public override void Read(global::ProtoBuf.ProtoReader reader)
  {
  }
  public override void Write(global::ProtoBuf.ProtoWriter writer)
  {
  }
}
}
