/*
 * Response with four optional fields: name (string, 1), rank (unsigned varint, 2), rank_str
 * (string, 3) and fail_reason (string, 4). Read dispatches each by field number and skips others,
 * while Write sends the fields in number order and omits any at its default of "" or 0.
 */
using System;
using ProtoBuf;

namespace game_common.net_msg
{
  [Serializable, ProtoContract(Name=@"MsgResponseGuildRank")]
  public class MsgResponseGuildRank : ProtoBuf.Net.Msg
  {
    public MsgResponseGuildRank()
	{
		_MsgId = 1693727479;
	}
	
    [ProtoMember(1, IsRequired = false, Name=@"name", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue("")]
    public string name = "";
    [ProtoMember(2, IsRequired = false, Name=@"rank", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(uint))]
    public uint rank = default(uint);
    [ProtoMember(3, IsRequired = false, Name=@"rank_str", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue("")]
    public string rank_str = "";
    [ProtoMember(4, IsRequired = false, Name=@"fail_reason", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue("")]
    public string fail_reason = "";
  
    public override void Read(ProtoBuf.ProtoReader reader)
    {
      // The loop ends when ReadFieldHeader returns 0; fields left out by the sender keep their
      // initializer defaults.
      while (reader.ReadFieldHeader() > 0)
      switch (reader.FieldNumber)
      {
        case 1:
            name = reader.ReadString();
        break;
        case 2:
            rank = reader.ReadUInt32();
        break;
        case 3:
            rank_str = reader.ReadString();
        break;
        case 4:
            fail_reason = reader.ReadString();
        break;
        default:
          reader.SkipField();
        break;
      }
    }
  
    public override void Write(ProtoBuf.ProtoWriter writer)
    {
    if (name != "")
      {
        ProtoWriter.WriteFieldHeader(1, WireType.String,writer);
  ProtoWriter.WriteString(name,writer);
    }
    // Example: rank 300 is written as 0x10 (field 2, varint), then 0xAC 0x02, since 300 =
    // 0b100101100 splits into 7-bit groups 0101100 and 10; rank 0 is not written at all.
    if (rank != default(uint))
      {
        ProtoWriter.WriteFieldHeader(2, WireType.Variant,writer);
  ProtoWriter.WriteUInt32(rank,writer);
    }
    if (rank_str != "")
      {
        ProtoWriter.WriteFieldHeader(3, WireType.String,writer);
  ProtoWriter.WriteString(rank_str,writer);
    }
    if (fail_reason != "")
      {
        ProtoWriter.WriteFieldHeader(4, WireType.String,writer);
  ProtoWriter.WriteString(fail_reason,writer);
    }
    }
  }
  
}
