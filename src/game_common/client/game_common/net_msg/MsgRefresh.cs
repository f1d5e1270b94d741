/*
 * A message with no fields, identified only by its constructor-set id. Read consumes nothing and
 * Write emits an empty body.
 */
namespace game_common.net_msg
{

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgRefresh")]
  public class MsgRefresh : global::ProtoBuf.Net.Msg
  {
    public MsgRefresh() => _MsgId = 4163749470U;

    public override void Read(global::ProtoBuf.ProtoReader reader)
    {
    }

    public override void Write(global::ProtoBuf.ProtoWriter writer)
    {
    }

  }

}
