/*
 * Response with a nested GuildMember (field 1), an unsigned kick value (varint field 2) and a
 * fail_reason string (field 3). Read dispatches by field number and builds member through
 * GuildMember.Read; Write sends member only when non-null, kick only when non-zero and fail_reason
 * only when non-empty, in field order.
 */
using System;
using ProtoBuf;

namespace game_common.net_msg
{
  [Serializable, ProtoContract(Name=@"MsgResponseSetGuildMember")]
  public class MsgResponseSetGuildMember : ProtoBuf.Net.Msg
  {
    public MsgResponseSetGuildMember()
	{
		_MsgId = 321632292;
	}
	
    [ProtoMember(1, IsRequired = false, Name=@"member", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue(null)]
    public GuildMember member = null;
    [ProtoMember(2, IsRequired = false, Name=@"kick", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(uint))]
    public uint kick = default(uint);
    [ProtoMember(3, IsRequired = false, Name=@"fail_reason", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue("")]
    public string fail_reason = "";
  
    public override void Read(ProtoBuf.ProtoReader reader)
    {
      while (reader.ReadFieldHeader() > 0)
      switch (reader.FieldNumber)
      {
        case 1:
        {
            // StartSubItem bounds member.Read to the nested bytes and EndSubItem returns to the
            // outer loop for fields 2 and 3.
            SubItemToken st1 = ProtoReader.StartSubItem(reader);
            // member stays null when field 1 is absent; an already present member is read into
            // rather than replaced.
            if (member == null) member = new GuildMember();
            member.Read(reader);
            ProtoReader.EndSubItem(st1, reader);
        }
        break;
        case 2:
            kick = reader.ReadUInt32();
        break;
        case 3:
            fail_reason = reader.ReadString();
        break;
        default:
          reader.SkipField();
        break;
      }
    }
  
    public override void Write(ProtoBuf.ProtoWriter writer)
    {
    if (member != null)
      {
        ProtoWriter.WriteFieldHeader(1, WireType.String,writer);
    SubItemToken st1 = ProtoWriter.StartSubItem(member, writer);
    member.Write(writer);
    ProtoWriter.EndSubItem(st1, writer);
      }
    // Example: kick 1 is written as 0x10 0x01; kick 0 is omitted and reads back as the 0 default.
    if (kick != default(uint))
      {
        ProtoWriter.WriteFieldHeader(2, WireType.Variant,writer);
  ProtoWriter.WriteUInt32(kick,writer);
    }
    if (fail_reason != "")
      {
        ProtoWriter.WriteFieldHeader(3, WireType.String,writer);
  ProtoWriter.WriteString(fail_reason,writer);
    }
    }
  }
  
}
