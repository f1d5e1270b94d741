/*
 * Carries a payment notice made of two unsigned values, servermsg and gold, as optional protobuf
 * fields 1 and 2, encoded and decoded by hand. A field left at zero is absent from the wire and
 * reappears as zero from the initializer on the receiving side.
 */
namespace game_common.net_msg
{

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgPayNotice")]
  public class MsgPayNotice : global::ProtoBuf.Net.Msg
  {
    public MsgPayNotice() => _MsgId = 4208531356U;

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"servermsg", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint servermsg = default(uint);

    /// <summary>
    /// gold is unsigned, so it cannot carry a negative amount.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"gold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint gold = default(uint);
    public override void Read(global::ProtoBuf.ProtoReader reader)
    {
      int num;
      // Fields are consumed in whatever order they arrive until the end marker. Any number other
      // than 1 or 2 is skipped.
      while ((num = reader.ReadFieldHeader()) > 0)
        switch (num)
        {
          case 1:
            {
              servermsg = reader.ReadUInt32();
              break;
            }
          case 2:
            {
              gold = reader.ReadUInt32();
              break;
            }
          default:
            {
              reader.SkipField();
              break;
            }
        }
    }

    /// <summary>
    /// Example: servermsg 0 and gold 500 write only field 2.
    /// </summary>
    public override void Write(global::ProtoBuf.ProtoWriter writer)
    {
      if(servermsg != default(uint))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader( 1, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteUInt32(servermsg, writer);
      }
      if(gold != default(uint))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader( 2, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteUInt32(gold, writer);
      }
    }

  }

}
