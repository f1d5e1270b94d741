/*
 * Carries a rename request or reply with a new name, a head type and a result code, and encodes or
 * decodes it as protobuf by hand. The string travels as a length-delimited field and the two
 * integers as varints. Each side treats a missing field as its initializer value.
 */
namespace game_common.net_msg
{

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgChangeName")]
  public class MsgChangeName : global::ProtoBuf.Net.Msg
  {
    public MsgChangeName() => _MsgId = 1361778222U;

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"newname", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string newname = "";

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"headtype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int headtype = default(int);

    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int ret = default(int);
    public override void Read(global::ProtoBuf.ProtoReader reader)
    {
      int num;
      // Loops until the end of the message, which ReadFieldHeader signals with zero. Fields with
      // other numbers are skipped, so a sender with extra fields stays readable.
      while ((num = reader.ReadFieldHeader()) > 0)
        switch (num)
        {
          case 1:
            {
              newname = reader.ReadString();
              break;
            }
          case 2:
            {
              headtype = reader.ReadInt32();
              break;
            }
          case 3:
            {
              ret = reader.ReadInt32();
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
      // An empty name is not written. The receiver then cannot tell an empty name from none and
      // keeps its own initializer, the empty string.
      if(newname != "")
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader( 1, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(newname, writer);
      }
      if(headtype != default(int))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader( 2, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(headtype, writer);
      }
      if(ret != default(int))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader( 3, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(ret, writer);
      }
    }

  }

}
