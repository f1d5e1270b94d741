/*
 * Carries a five-field request: two names, an unsigned gender value, a version string and a
 * platform string. Read walks the field headers, assigns each recognised field by its number and
 * skips the others. Write emits the fields in number order and leaves out any that are still at
 * their default. Because defaults are not written, and unset fields keep their initial values when
 * read, an empty string or a zero round-trips as itself.
 */
namespace game_common.net_msg{

using System;

[Serializable, ProtoBuf.ProtoContract(Name=@"MsgRequestCreatePlayer")]
public class MsgRequestCreatePlayer : ProtoBuf.Net.Msg
{

	[ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"username", DataFormat = ProtoBuf.DataFormat.Default)]
	[System.ComponentModel.DefaultValueAttribute("")]
	public string username = string.Empty;

	[ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"playername", DataFormat = ProtoBuf.DataFormat.Default)]
	[System.ComponentModel.DefaultValueAttribute("")]
	public string playername = string.Empty;

	[ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"gender", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
	[System.ComponentModel.DefaultValueAttribute(default(uint))]
	public uint gender;

	[ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"game_version", DataFormat = ProtoBuf.DataFormat.Default)]
	[System.ComponentModel.DefaultValueAttribute("")]
	public string game_version = string.Empty;

	[ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"platformname", DataFormat = ProtoBuf.DataFormat.Default)]
	[System.ComponentModel.DefaultValueAttribute("")]
	public string platformname = string.Empty;

  public MsgRequestCreatePlayer()
  {
    this._MsgId = 3591353591u;
  }

  public override void Read(global::ProtoBuf.ProtoReader reader)
  {
    int field;
    // A later occurrence of the same field number overwrites the earlier value, so the last one on
    // the wire wins.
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
    		string val = reader.ReadString();
            playername = val;
            break;
    	}
    	case 3:
    	{
    		uint val = reader.ReadUInt32();
            gender = val;
            break;
    	}
    	case 4:
    	{
    		string val = reader.ReadString();
            game_version = val;
            break;
    	}
    	case 5:
    	{
    		string val = reader.ReadString();
            platformname = val;
            break;
    	}
        default:
        	reader.SkipField();
            break;
    }
  }
  public override void Write(global::ProtoBuf.ProtoWriter writer)
  {
	// The check is against string.Empty, so an empty username produces no field 1 bytes. A
	// non-empty one is written as header 0x0A (field 1, length-delimited), then a length prefix
	// and the text.
	if (username != string.Empty)
	{
      ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
	  ProtoBuf.ProtoWriter.WriteString(username, writer);
    }
	if (playername != string.Empty)
	{
      ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
	  ProtoBuf.ProtoWriter.WriteString(playername, writer);
    }
	// Gender uses the varint wire type, so values below 128 take one byte after the header 0x18 (3
	// << 3 | 0).
	if (gender != 0u)
	{
      ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
	  ProtoBuf.ProtoWriter.WriteUInt32(gender, writer);
    }
	if (game_version != string.Empty)
	{
      ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, writer);
	  ProtoBuf.ProtoWriter.WriteString(game_version, writer);
    }
	if (platformname != string.Empty)
	{
      ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, writer);
	  ProtoBuf.ProtoWriter.WriteString(platformname, writer);
    }
  }
}
}
