/*
 * Request wrapping one nested GuildData as length-delimited field 1, whose bytes are produced and
 * consumed by GuildData's own Write and Read.
 */
using System;
using ProtoBuf;

namespace game_common.net_msg
{
  [Serializable, ProtoContract(Name=@"MsgRequestSetGuild")]
  public class MsgRequestSetGuild : ProtoBuf.Net.Msg
  {
    public MsgRequestSetGuild()
	{
		_MsgId = 1578769458;
	}
	
    [ProtoMember(1, IsRequired = false, Name=@"guild", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue(null)]
    public GuildData guild = null;
  
    public override void Read(ProtoBuf.ProtoReader reader)
    {
      while (reader.ReadFieldHeader() > 0)
      switch (reader.FieldNumber)
      {
        case 1:
        {
            // StartSubItem limits the reader to the sub-message's length so guild.Read stops
            // there; EndSubItem must come after it to resume the outer message.
            SubItemToken st1 = ProtoReader.StartSubItem(reader);
            // An existing guild instance is reused, so a second field 1 merges into it rather than
            // replacing it.
            if (guild == null) guild = new GuildData();
            guild.Read(reader);
            ProtoReader.EndSubItem(st1, reader);
        }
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
    }
  }
  
}
