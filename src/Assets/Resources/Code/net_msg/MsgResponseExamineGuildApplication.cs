/*
 * Response carrying only fail_reason, a string in field 1, read by the field loop and written when
 * it is not empty.
 */
using System;
using ProtoBuf;

namespace game_common.net_msg
{
  [Serializable, ProtoContract(Name=@"MsgResponseExamineGuildApplication")]
  public class MsgResponseExamineGuildApplication : ProtoBuf.Net.Msg
  {
    public MsgResponseExamineGuildApplication()
	{
		_MsgId = 2227141483;
	}
	
    [ProtoMember(1, IsRequired = false, Name=@"fail_reason", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue("")]
    public string fail_reason = "";
  
    public override void Read(ProtoBuf.ProtoReader reader)
    {
      // Reading stops when ReadFieldHeader returns 0; any field number other than 1 is skipped,
      // and a repeated field 1 keeps the last string.
      while (reader.ReadFieldHeader() > 0)
      switch (reader.FieldNumber)
      {
        case 1:
            fail_reason = reader.ReadString();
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
    }
  }
  
}
