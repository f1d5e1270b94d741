/*
 * Carries one unsigned area number as protobuf field 1. The constructor stores a fixed id in the
 * inherited _MsgId. Read loops until ReadFieldHeader returns 0, storing field 1 and skipping any
 * other field.
 */
namespace game_common.net_msg{

using System;

[Serializable, ProtoBuf.ProtoContract(Name=@"MsgRequestChooseArea")]
public class MsgRequestChooseArea : ProtoBuf.Net.Msg
{

	[ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"areaid", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
	[System.ComponentModel.DefaultValueAttribute(default(uint))]
	public uint areaid;

  public MsgRequestChooseArea()
  {
    this._MsgId = 3366916339u;
  }

  public override void Read(global::ProtoBuf.ProtoReader reader)
  {
    int field;
    while ((field = reader.ReadFieldHeader()) > 0) switch (field)
    {
    	case 1:
    	{
    		uint val = reader.ReadUInt32();
            areaid = val;
            break;
    	}
        default:
        	reader.SkipField();
            break;
    }
  }
  public override void Write(global::ProtoBuf.ProtoWriter writer)
  {
	// Zero is left off the wire, and a reader that finds no field 1 keeps the default 0, so both
	// cases read back the same. For areaid 300 the output is header 0x08 (field 1, varint)
	// followed by 0xAC 0x02.
	if (areaid != 0u)
	{
      ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
	  ProtoBuf.ProtoWriter.WriteUInt32(areaid, writer);
    }
  }
}
}
