/*
 * Response with three optional fields: fail_reason (string, field 1), state (unsigned varint,
 * field 2) and name (string, field 3). Write emits them in field order and leaves out any still at
 * its default, and Read matches each by number whatever order they come in.
 */
using System;
using ProtoBuf;

namespace game_common.net_msg
{
  [Serializable, ProtoContract(Name=@"MsgResponseGuildApplication")]
  public class MsgResponseGuildApplication : ProtoBuf.Net.Msg
  {
    public MsgResponseGuildApplication()
	{
		_MsgId = 3727910817;
	}
	
    [ProtoMember(1, IsRequired = false, Name=@"fail_reason", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue("")]
    public string fail_reason = "";
    [ProtoMember(2, IsRequired = false, Name=@"state", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(uint))]
    public uint state = default(uint);
    [ProtoMember(3, IsRequired = false, Name=@"name", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue("")]
    public string name = "";
  
    public override void Read(ProtoBuf.ProtoReader reader)
    {
      while (reader.ReadFieldHeader() > 0)
      switch (reader.FieldNumber)
      {
        case 1:
            fail_reason = reader.ReadString();
        break;
        case 2:
            state = reader.ReadUInt32();
        break;
        case 3:
            name = reader.ReadString();
        break;
        default:
          reader.SkipField();
        break;
      }
    }
  
    public override void Write(ProtoBuf.ProtoWriter writer)
    {
    if (fail_reason != "")
      {
        ProtoWriter.WriteFieldHeader(1, WireType.String,writer);
  ProtoWriter.WriteString(fail_reason,writer);
    }
    // A state of 0 is not sent; the reader keeps its 0 default, so 0 and absent cannot be told
    // apart.
    if (state != default(uint))
      {
        ProtoWriter.WriteFieldHeader(2, WireType.Variant,writer);
  ProtoWriter.WriteUInt32(state,writer);
    }
    if (name != "")
      {
        // Example: name "ab" becomes header 0x1A (field 3, length-delimited), length 0x02, then
        // 0x61 0x62.
        ProtoWriter.WriteFieldHeader(3, WireType.String,writer);
  ProtoWriter.WriteString(name,writer);
    }
    }
  }
  
}
