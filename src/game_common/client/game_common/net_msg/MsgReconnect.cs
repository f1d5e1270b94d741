/*
 * Carries no fields. Only its fixed message id, set in the constructor, sets it apart, and Read
 * and Write do nothing with the stream.
 */
namespace game_common.net_msg
{

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgReconnect")]
  public class MsgReconnect : global::ProtoBuf.Net.Msg
  {
    public MsgReconnect() => _MsgId = 1045783342U;

    public override void Read(global::ProtoBuf.ProtoReader reader)
    {
    }

    public override void Write(global::ProtoBuf.ProtoWriter writer)
    {
    }

  }

}
