/*
 * Request pairing a nested GuildMember (field 1) with an unsigned kick value (varint field 2);
 * Write sends member only when non-null and kick only when non-zero.
 */
using System;
using ProtoBuf;

namespace game_common.net_msg
{
  [Serializable, ProtoContract(Name=@"MsgRequestSetGuildMember")]
  public class MsgRequestSetGuildMember : ProtoBuf.Net.Msg
  {
    public MsgRequestSetGuildMember()
	{
		_MsgId = 3261896490;
	}
	
    [ProtoMember(1, IsRequired = false, Name=@"member", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue(null)]
    public GuildMember member = null;
    [ProtoMember(2, IsRequired = false, Name=@"kick", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(uint))]
    public uint kick = default(uint);
  
    public override void Read(ProtoBuf.ProtoReader reader)
    {
      while (reader.ReadFieldHeader() > 0)
      switch (reader.FieldNumber)
      {
        case 1:
        {
            // The sub-item token confines member.Read to the nested message's bytes; EndSubItem
            // hands control back so field 2 can be read next.
            SubItemToken st1 = ProtoReader.StartSubItem(reader);
            // A member already present is read into rather than replaced, merging any repeated
            // field 1.
            if (member == null) member = new GuildMember();
            member.Read(reader);
            ProtoReader.EndSubItem(st1, reader);
        }
        break;
        case 2:
            kick = reader.ReadUInt32();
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
    // Example: kick 300 is written as header 0x10 (field 2, varint) then 0xAC 0x02; kick 0 writes
    // nothing.
    if (kick != default(uint))
      {
        ProtoWriter.WriteFieldHeader(2, WireType.Variant,writer);
  ProtoWriter.WriteUInt32(kick,writer);
    }
    }
  }
  
}
