/*
 * Holds a reply with an area number, a failure text, a player number and a player name in fields 1
 * to 4. Read matches each incoming field by number, overwrites any earlier value and skips unknown
 * numbers. It returns when the reader reports no more headers. Write mirrors that layout and emits
 * a field only when it differs from its initial default.
 */
namespace game_common.net_msg{

using System;

[Serializable, ProtoBuf.ProtoContract(Name=@"MsgResponseChooseArea")]
public class MsgResponseChooseArea : ProtoBuf.Net.Msg
{

	[ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"areaid", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
	[System.ComponentModel.DefaultValueAttribute(default(uint))]
	public uint areaid;

	[ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"failreason", DataFormat = ProtoBuf.DataFormat.Default)]
	[System.ComponentModel.DefaultValueAttribute("")]
	public string failreason = string.Empty;

	[ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"playerid", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
	[System.ComponentModel.DefaultValueAttribute(default(uint))]
	public uint playerid;

	[ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"playername", DataFormat = ProtoBuf.DataFormat.Default)]
	[System.ComponentModel.DefaultValueAttribute("")]
	public string playername = string.Empty;

  public MsgResponseChooseArea()
  {
    this._MsgId = 1320596881u;
  }

  public override void Read(global::ProtoBuf.ProtoReader reader)
  {
    int field;
    // Fields missing from the input keep their initial values, so a reply without field 2 leaves
    // failreason as string.Empty.
    while ((field = reader.ReadFieldHeader()) > 0) switch (field)
    {
    	case 1:
    	{
    		uint val = reader.ReadUInt32();
            areaid = val;
            break;
    	}
    	case 2:
    	{
    		string val = reader.ReadString();
            failreason = val;
            break;
    	}
    	case 3:
    	{
    		uint val = reader.ReadUInt32();
            playerid = val;
            break;
    	}
    	case 4:
    	{
    		string val = reader.ReadString();
            playername = val;
            break;
    	}
        default:
        	reader.SkipField();
            break;
    }
  }
  public override void Write(global::ProtoBuf.ProtoWriter writer)
  {
	if (areaid != 0u)
	{
      ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
	  ProtoBuf.ProtoWriter.WriteUInt32(areaid, writer);
    }
	// An empty failreason writes nothing. A non-empty one gets header 0x12 (field 2,
	// length-delimited), then its length and text.
	if (failreason != string.Empty)
	{
      ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
	  ProtoBuf.ProtoWriter.WriteString(failreason, writer);
    }
	// playerid is field 3, written as a varint; for example, 150 is written as 0x18 0x96 0x01.
	if (playerid != 0u)
	{
      ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
	  ProtoBuf.ProtoWriter.WriteUInt32(playerid, writer);
    }
	if (playername != string.Empty)
	{
      ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, writer);
	  ProtoBuf.ProtoWriter.WriteString(playername, writer);
    }
  }
}
}
