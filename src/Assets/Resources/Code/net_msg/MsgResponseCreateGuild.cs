/*
 * Response with an optional nested GuildData (field 1) and a fail_reason string (field 2); Write
 * emits each only when set, and Read rebuilds guild via GuildData.Read.
 */
using System;
using ProtoBuf;

namespace game_common.net_msg
{
  [Serializable, ProtoContract(Name=@"MsgResponseCreateGuild")]
  public class MsgResponseCreateGuild : ProtoBuf.Net.Msg
  {
    public MsgResponseCreateGuild()
	{
		_MsgId = 3291980440;
	}
	
    [ProtoMember(1, IsRequired = false, Name=@"guild", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue(null)]
    public GuildData guild = null;
    [ProtoMember(2, IsRequired = false, Name=@"fail_reason", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue("")]
    public string fail_reason = "";
  
    public override void Read(ProtoBuf.ProtoReader reader)
    {
      while (reader.ReadFieldHeader() > 0)
      switch (reader.FieldNumber)
      {
        case 1:
        {
            // EndSubItem with the token from StartSubItem returns the reader to the outer message
            // after guild.Read.
            SubItemToken st1 = ProtoReader.StartSubItem(reader);
            // guild stays null when field 1 never arrives, so it must be checked before use.
            if (guild == null) guild = new GuildData();
            guild.Read(reader);
            ProtoReader.EndSubItem(st1, reader);
        }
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
    if (guild != null)
      {
        ProtoWriter.WriteFieldHeader(1, WireType.String,writer);
    SubItemToken st1 = ProtoWriter.StartSubItem(guild, writer);
    guild.Write(writer);
    ProtoWriter.EndSubItem(st1, writer);
      }
    // With guild null and fail_reason empty, Write produces an empty body, which reads back the
    // same way.
    if (fail_reason != "")
      {
        ProtoWriter.WriteFieldHeader(2, WireType.String,writer);
  ProtoWriter.WriteString(fail_reason,writer);
    }
    }
  }
  
}
