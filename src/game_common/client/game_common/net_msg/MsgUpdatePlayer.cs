/*
 * Carries an unsigned servermsg plus a key and value pair of strings as optional protobuf fields 1
 * to 3, encoded and decoded by hand with protobuf-net.
 */
namespace game_common.net_msg
{

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgUpdatePlayer")]
  public class MsgUpdatePlayer : global::ProtoBuf.Net.Msg
  {
    public MsgUpdatePlayer() => _MsgId = 3130617186U;

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"servermsg", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint servermsg = default(uint);

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"key", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string key = "";

    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"value", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string value = "";
    public override void Read(global::ProtoBuf.ProtoReader reader)
    {
      int num;
      // Fields are matched by number, not position, so the case order 2, 3, 1 has no effect on
      // decoding. Unknown numbers are skipped and repeated ones overwrite.
      while ((num = reader.ReadFieldHeader()) > 0)
        switch (num)
        {
          case 2:
            {
              key = reader.ReadString();
              break;
            }
          case 3:
            {
              value = reader.ReadString();
              break;
            }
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

    /// <summary>
    /// Example: servermsg 0, a nonempty key and an empty value put only field 2 on the wire, and
    /// the receiver reads value back as the empty string.
    /// </summary>
    public override void Write(global::ProtoBuf.ProtoWriter writer)
    {
      if(servermsg != default(uint))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader( 1, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteUInt32(servermsg, writer);
      }
      // The receiver cannot tell an empty key from a missing one.
      if(key != "")
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader( 2, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(key, writer);
      }
      if(value != "")
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader( 3, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(value, writer);
      }
    }

  }

}
