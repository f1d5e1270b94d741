/*
 * Request carrying two unsigned integers, playerid and admit, as varint fields 1 and 2; Read fills
 * them from the stream and Write emits only the non-zero ones.
 */
using System;
using ProtoBuf;

namespace game_common.net_msg
{
  [Serializable, ProtoContract(Name=@"MsgRequestExamineGuildApplication")]
  public class MsgRequestExamineGuildApplication : ProtoBuf.Net.Msg
  {
    public MsgRequestExamineGuildApplication()
	{
		_MsgId = 887444606;
	}
	
    [ProtoMember(1, IsRequired = false, Name=@"playerid", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(uint))]
    public uint playerid = default(uint);
    [ProtoMember(2, IsRequired = false, Name=@"admit", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(uint))]
    public uint admit = default(uint);
  
    public override void Read(ProtoBuf.ProtoReader reader)
    {
      // Runs until ReadFieldHeader returns 0 at the end of the message; a field sent twice keeps
      // the later value.
      while (reader.ReadFieldHeader() > 0)
      switch (reader.FieldNumber)
      {
        case 1:
            playerid = reader.ReadUInt32();
        break;
        case 2:
            admit = reader.ReadUInt32();
        break;
        default:
          // Unrecognised field numbers are skipped instead of failing the read.
          reader.SkipField();
        break;
      }
    }
  
    public override void Write(ProtoBuf.ProtoWriter writer)
    {
    // A zero value is left off the wire; the receiver then keeps its initializer value 0, so zero
    // still round-trips.
    if (playerid != default(uint))
      {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant,writer);
  ProtoWriter.WriteUInt32(playerid,writer);
    }
    if (admit != default(uint))
      {
        ProtoWriter.WriteFieldHeader(2, WireType.Variant,writer);
  ProtoWriter.WriteUInt32(admit,writer);
    }
    }
  }
  
}
