/*
 * Encodes a seven-field reply: a user name, player number, scene name, numeric verification value
 * and failure text, plus an ip string and an unsigned port. Read stores each recognised field by
 * number and skips the rest. Write emits the non-default fields in ascending number order. Fields
 * 1 to 5 have the same numbers and types as in MsgResponseJoinGame, and fields 6 and 7 follow
 * them.
 */
namespace game_common.net_msg{

using System;

[Serializable, ProtoBuf.ProtoContract(Name=@"MsgResponseSelectLine")]
public class MsgResponseSelectLine : ProtoBuf.Net.Msg
{

	[ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"username", DataFormat = ProtoBuf.DataFormat.Default)]
	[System.ComponentModel.DefaultValueAttribute("")]
	public string username = string.Empty;

	[ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"playerid", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
	[System.ComponentModel.DefaultValueAttribute(default(uint))]
	public uint playerid;

	[ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"scenename", DataFormat = ProtoBuf.DataFormat.Default)]
	[System.ComponentModel.DefaultValueAttribute("")]
	public string scenename = string.Empty;

	[ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"verifycode", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
	[System.ComponentModel.DefaultValueAttribute(default(uint))]
	public uint verifycode;

	[ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"failreason", DataFormat = ProtoBuf.DataFormat.Default)]
	[System.ComponentModel.DefaultValueAttribute("")]
	public string failreason = string.Empty;

	[ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"ip", DataFormat = ProtoBuf.DataFormat.Default)]
	[System.ComponentModel.DefaultValueAttribute("")]
	public string ip = string.Empty;

	/// <summary>
	/// port travels as a varint: 80 takes one byte, and 8080 takes two (0x90 0x3F), after the
	/// header 0x38.
	/// </summary>
	[ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"port", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
	[System.ComponentModel.DefaultValueAttribute(default(uint))]
	public uint port;

  public MsgResponseSelectLine()
  {
    this._MsgId = 3934174900u;
  }

  public override void Read(global::ProtoBuf.ProtoReader reader)
  {
    int field;
    // Each matched case overwrites its field, so if a field number repeats, the last value read is
    // kept.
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
    		string val = reader.ReadString();
            scenename = val;
            break;
    	}
    	case 4:
    	{
    		uint val = reader.ReadUInt32();
            verifycode = val;
            break;
    	}
    	case 5:
    	{
    		string val = reader.ReadString();
            failreason = val;
            break;
    	}
    	case 6:
    	{
    		string val = reader.ReadString();
            ip = val;
            break;
    	}
    	case 7:
    	{
    		uint val = reader.ReadUInt32();
            port = val;
            break;
    	}
        default:
        	reader.SkipField();
            break;
    }
  }
  public override void Write(global::ProtoBuf.ProtoWriter writer)
  {
	// Writing starts at field 1 and proceeds in number order, which Read accepts but does not
	// require, since it matches fields by number.
	if (username != string.Empty)
	{
      ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
	  ProtoBuf.ProtoWriter.WriteString(username, writer);
    }
	// playerid and verifycode are both varints, written with header bytes 0x10 and 0x20
	// respectively.
	if (playerid != 0u)
	{
      ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
	  ProtoBuf.ProtoWriter.WriteUInt32(playerid, writer);
    }
	if (scenename != string.Empty)
	{
      ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
	  ProtoBuf.ProtoWriter.WriteString(scenename, writer);
    }
	if (verifycode != 0u)
	{
      ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
	  ProtoBuf.ProtoWriter.WriteUInt32(verifycode, writer);
    }
	if (failreason != string.Empty)
	{
      ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, writer);
	  ProtoBuf.ProtoWriter.WriteString(failreason, writer);
    }
	// ip is sent as a plain length-delimited string with header 0x32. An empty ip writes nothing
	// and reads back as string.Empty.
	if (ip != string.Empty)
	{
      ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.String, writer);
	  ProtoBuf.ProtoWriter.WriteString(ip, writer);
    }
	// A port of 0 is omitted, so the receiver cannot tell it from a reply without field 7.
	if (port != 0u)
	{
      ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, writer);
	  ProtoBuf.ProtoWriter.WriteUInt32(port, writer);
    }
  }
}
}
