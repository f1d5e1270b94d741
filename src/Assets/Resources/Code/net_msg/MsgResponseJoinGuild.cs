/*
 * Response with two strings, name (field 1) and fail_reason (field 2); Read assigns each by field
 * number and Write sends only the non-empty ones.
 */
using System;
using ProtoBuf;

namespace game_common.net_msg
{
  [Serializable, ProtoContract(Name=@"MsgResponseJoinGuild")]
  public class MsgResponseJoinGuild : ProtoBuf.Net.Msg
  {
    public MsgResponseJoinGuild()
	{
		_MsgId = 571915696;
	}
	
    [ProtoMember(1, IsRequired = false, Name=@"name", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue("")]
    public string name = "";
    [ProtoMember(2, IsRequired = false, Name=@"fail_reason", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue("")]
    public string fail_reason = "";
  
    public override void Read(ProtoBuf.ProtoReader reader)
    {
      // Continues until ReadFieldHeader returns 0, so fields may come in either order; unknown
      // numbers go to SkipField.
      while (reader.ReadFieldHeader() > 0)
      switch (reader.FieldNumber)
      {
        case 1:
            name = reader.ReadString();
        break;
        case 2:
            fail_reason = reader.ReadString();
        break;
        default:
          reader.SkipField();
        break;
      }
    }
  
    public override void Write(ProtoBuf.ProtoWriter writer)
    {
    // Example: name "ab" with empty fail_reason gives just 0x0A 0x02 0x61 0x62; the reader then
    // leaves fail_reason at "".
    if (name != "")
      {
        ProtoWriter.WriteFieldHeader(1, WireType.String,writer);
  ProtoWriter.WriteString(name,writer);
    }
    if (fail_reason != "")
      {
        ProtoWriter.WriteFieldHeader(2, WireType.String,writer);
  ProtoWriter.WriteString(fail_reason,writer);
    }
    }
  }
  
}
