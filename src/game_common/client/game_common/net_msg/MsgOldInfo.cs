/*
 * Carries one unsigned value, servermsg, as protobuf field 1, with hand-written Read and Write
 * over the protobuf-net reader and writer.
 */
namespace game_common.net_msg
{

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgOldInfo")]
  public class MsgOldInfo : global::ProtoBuf.Net.Msg
  {
    public MsgOldInfo() => _MsgId = 558225934U;

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"servermsg", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint servermsg = default(uint);
    public override void Read(global::ProtoBuf.ProtoReader reader)
    {
      int num;
      // Reads until ReadFieldHeader returns zero. Unknown fields are skipped, and the last field 1
      // seen wins.
      while ((num = reader.ReadFieldHeader()) > 0)
        switch (num)
        {
          case 1:
            {
              servermsg = reader.ReadUInt32();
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
      // Zero is omitted, so a zero servermsg yields an empty body that decodes back to zero.
      if(servermsg != default(uint))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader( 1, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteUInt32(servermsg, writer);
      }
    }

  }

}
