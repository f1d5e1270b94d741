/*
 * Carries an exchange request made of an unsigned clientmsg and a string code, both optional
 * protobuf fields, and converts it to and from the wire by hand. Missing fields come back as their
 * initializers: zero and the empty string.
 */
namespace game_common.net_msg
{

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgExchangePrize")]
  public class MsgExchangePrize : global::ProtoBuf.Net.Msg
  {
    public MsgExchangePrize() => _MsgId = 1351399689U;

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"clientmsg", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint clientmsg = default(uint);

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"code", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string code = "";
    public override void Read(global::ProtoBuf.ProtoReader reader)
    {
      int num;
      // Loops until ReadFieldHeader returns zero at the end of the message. Unknown fields are
      // skipped rather than failing the read.
      while ((num = reader.ReadFieldHeader()) > 0)
        switch (num)
        {
          case 1:
            {
              clientmsg = reader.ReadUInt32();
              break;
            }
          case 2:
            {
              code = reader.ReadString();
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
      if(clientmsg != default(uint))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader( 1, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteUInt32(clientmsg, writer);
      }
      // An empty code is left off the wire, and the receiver ends up with the same empty string
      // from its own initializer.
      if(code != "")
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader( 2, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(code, writer);
      }
    }

  }

}
