/*
 * Carries a user name, a player number and a server number as protobuf fields 1 to 3. Read assigns
 * each field by its number and skips unknown ones. Write emits only non-default values, in field
 * order.
 */
namespace game_common.net_msg{

using System;

[Serializable, ProtoBuf.ProtoContract(Name=@"MsgRequestSelectLine")]
public class MsgRequestSelectLine : ProtoBuf.Net.Msg
{

	[ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"username", DataFormat = ProtoBuf.DataFormat.Default)]
	[System.ComponentModel.DefaultValueAttribute("")]
	public string username = string.Empty;

	[ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"playerid", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
	[System.ComponentModel.DefaultValueAttribute(default(uint))]
	public uint playerid;

	[ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"serverid", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
	[System.ComponentModel.DefaultValueAttribute(default(uint))]
	public uint serverid;

  public MsgRequestSelectLine()
  {
    this._MsgId = 1818696662u;
  }

  public override void Read(global::ProtoBuf.ProtoReader reader)
  {
    int field;
    // ReadFieldHeader returns 0 at the end of the input, which ends the loop. Fields may arrive in
    // any order, since each one is matched by its number.
    while ((field = reader.ReadFieldHeader()) > 0) switch (field)
    {
    	case 1:
    	{
    		string val = reader.ReadString();
            username = val;
            break;
    	}
    	case 2:
    	{
    		uint val = reader.ReadUInt32();
            playerid = val;
            break;
    	}
    	case 3:
    	{
    		uint val = reader.ReadUInt32();
            serverid = val;
            break;
    	}
        default:
        	reader.SkipField();
            break;
    }
  }
  public override void Write(global::ProtoBuf.ProtoWriter writer)
  {
	if (username != string.Empty)
	{
      ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
	  ProtoBuf.ProtoWriter.WriteString(username, writer);
    }
	// Both numeric fields are varints with headers 0x10 and 0x18. A playerid or serverid of 0 is
	// omitted, so the receiver cannot tell it from an absent field.
	if (playerid != 0u)
	{
      ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
	  ProtoBuf.ProtoWriter.WriteUInt32(playerid, writer);
    }
	if (serverid != 0u)
	{
      ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
	  ProtoBuf.ProtoWriter.WriteUInt32(serverid, writer);
    }
  }
}
}
