/*
 * Response holding fail_reason (string, field 2) and a list of GuildSummary sub-messages under
 * field 3; Read appends one entry per field 3 occurrence and Write emits one per element in list
 * order.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace game_common.net_msg
{
  
  [Serializable, ProtoContract(Name=@"MsgResponseSearchGuild")]
  public class MsgResponseSearchGuild : ProtoBuf.Net.Msg
  {
    public MsgResponseSearchGuild()
	{
		_MsgId = 512502424;
	}
	
    /// <summary>
    /// No field 1 is defined; one on the wire is skipped by the default branch.
    /// </summary>
    [ProtoMember(2, IsRequired = false, Name=@"fail_reason", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue("")]
    public string fail_reason = "";
    /// <summary>
    /// The list is readonly and never replaced; Read only adds to it, so reading into a used
    /// instance appends to earlier entries.
    /// </summary>
    [ProtoMember(3, Name=@"guilds", DataFormat = DataFormat.Default)]
    public readonly List<GuildSummary> guilds = new List<GuildSummary>();
  
    public override void Read(ProtoBuf.ProtoReader reader)
    {
      while (reader.ReadFieldHeader() > 0)
      switch (reader.FieldNumber)
      {
        case 2:
            fail_reason = reader.ReadString();
        break;
        case 3:
        {
          // Remembers field 3 so TryReadFieldHeader consumes only directly following field 3
          // headers; any other header ends this inner loop.
          var list = reader.FieldNumber;
          do
          {
            SubItemToken st_guilds = ProtoReader.StartSubItem(reader);
            var item = new GuildSummary();
            item.Read(reader);
            guilds.Add(item);
            ProtoReader.EndSubItem(st_guilds, reader);            
          } while (reader.TryReadFieldHeader(list));
        }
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
        ProtoWriter.WriteFieldHeader(2, WireType.String,writer);
  ProtoWriter.WriteString(fail_reason,writer);
    }
    if (guilds != null)
      {
        foreach (GuildSummary d in guilds)
        {
          ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
          SubItemToken st_guilds = ProtoWriter.StartSubItem(d, writer);
          d.Write(writer);
          ProtoWriter.EndSubItem(st_guilds, writer);
        }
      }
    }
  }
  
}
