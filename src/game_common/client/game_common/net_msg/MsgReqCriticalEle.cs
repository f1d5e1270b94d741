/*
 * Has no payload. Its id, set in the constructor, is its whole content, so Read and Write leave
 * the stream untouched.
 */
namespace game_common.net_msg
{

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgReqCriticalEle")]
  public class MsgReqCriticalEle : global::ProtoBuf.Net.Msg
  {
    public MsgReqCriticalEle() => _MsgId = 3530891174U;

    public override void Read(global::ProtoBuf.ProtoReader reader)
    {
    }

    public override void Write(global::ProtoBuf.ProtoWriter writer)
    {
    }

  }

}
