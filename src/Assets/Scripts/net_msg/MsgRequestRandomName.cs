/*
 * A message with no payload fields: both Read and Write are empty, so an instance differs from
 * others only by the fixed id its constructor stores in _MsgId.
 */
namespace game_common.net_msg{

using System;

[Serializable, ProtoBuf.ProtoContract(Name=@"MsgRequestRandomName")]
public class MsgRequestRandomName : ProtoBuf.Net.Msg
{

  public MsgRequestRandomName()
  {
    this._MsgId = 2938032725u;
  }

  public override void Read(global::ProtoBuf.ProtoReader reader)
  {
  }
  public override void Write(global::ProtoBuf.ProtoWriter writer)
  {
  }
}
}
