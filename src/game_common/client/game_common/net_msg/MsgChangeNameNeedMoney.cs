/*
 * Carries a single integer, needgold, as protobuf field 1 and encodes or decodes it by hand; the
 * message id is fixed in the constructor.
 */
namespace game_common.net_msg
{

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgChangeNameNeedMoney")]
  public class MsgChangeNameNeedMoney : global::ProtoBuf.Net.Msg
  {
    public MsgChangeNameNeedMoney() => _MsgId = 1745506494U;

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"needgold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int needgold = default(int);
    public override void Read(global::ProtoBuf.ProtoReader reader)
    {
      int num;
      while ((num = reader.ReadFieldHeader()) > 0)
        switch (num)
        {
          case 1:
            {
              needgold = reader.ReadInt32();
              break;
            }
          default:
            {
              reader.SkipField();
              break;
            }
        }
    }

    public override void Write(global::ProtoBuf.ProtoWriter writer)
    {
      // A zero needgold writes nothing, leaving an empty message. Reading an empty message yields
      // zero from the initializer, so the receiver sees both cases the same way.
      if(needgold != default(int))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader( 1, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(needgold, writer);
      }
    }

  }

}
