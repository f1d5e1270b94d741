/*
 * Carries a reply with a user name, player name, player number, gender, a failure text and a
 * repeated list of alternative names. Scalar fields are read by number and overwrite any earlier
 * value. The repeated field 6 is read as a run of strings that are appended to renames. Write
 * emits the scalars only when they are non-default, then one field 6 entry per list element, in
 * list order.
 */
namespace game_common.net_msg{

using System;

[Serializable, ProtoBuf.ProtoContract(Name=@"MsgResponseCreatePlayer")]
public class MsgResponseCreatePlayer : ProtoBuf.Net.Msg
{

	[ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"username", DataFormat = ProtoBuf.DataFormat.Default)]
	[System.ComponentModel.DefaultValueAttribute("")]
	public string username = string.Empty;

	[ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"playername", DataFormat = ProtoBuf.DataFormat.Default)]
	[System.ComponentModel.DefaultValueAttribute("")]
	public string playername = string.Empty;

	[ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"playerid", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
	[System.ComponentModel.DefaultValueAttribute(default(uint))]
	public uint playerid;

	[ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"gender", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
	[System.ComponentModel.DefaultValueAttribute(default(uint))]
	public uint gender;

	[ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"failReson", DataFormat = ProtoBuf.DataFormat.Default)]
	[System.ComponentModel.DefaultValueAttribute("")]
	public string failReson = string.Empty;

	/// <summary>
	/// The list is readonly and created once, so callers fill or read it in place rather than
	/// replacing it.
	/// </summary>
	[ProtoBuf.ProtoMember(6, Name=@"renames", DataFormat = ProtoBuf.DataFormat.Default)]
	public readonly System.Collections.Generic.List<string> renames = new System.Collections.Generic.List<string>();

  public MsgResponseCreatePlayer()
  {
    this._MsgId = 662203564u;
  }

  public override void Read(global::ProtoBuf.ProtoReader reader)
  {
    int field;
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
            playerid = val;
            break;
    	}
    	case 4:
    	{
    		uint val = reader.ReadUInt32();
            gender = val;
            break;
    	}
    	case 5:
    	{
    		string val = reader.ReadString();
            failReson = val;
            break;
    	}
    	case 6:
	    {
            // The current field number is saved so TryReadFieldHeader can consume directly
            // following field 6 entries in one pass. If another field sits between two field 6
            // entries, the switch reaches this case again and keeps appending.
            int lastField = reader.FieldNumber;
		    do
		    {
      		    string val = reader.ReadString();
                // Entries are appended and Read never clears the list, so reading into an instance
                // that already holds names adds to them.
                this.renames.Add(val);
            } while (reader.TryReadFieldHeader(lastField));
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
	if (playername != string.Empty)
	{
      ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
	  ProtoBuf.ProtoWriter.WriteString(playername, writer);
    }
	if (playerid != 0u)
	{
      ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
	  ProtoBuf.ProtoWriter.WriteUInt32(playerid, writer);
    }
	if (gender != 0u)
	{
      ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
	  ProtoBuf.ProtoWriter.WriteUInt32(gender, writer);
    }
	if (failReson != string.Empty)
	{
      ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, writer);
	  ProtoBuf.ProtoWriter.WriteString(failReson, writer);
    }
    if (this.renames != null)
    {
      // Each element gets its own header 0x32 (field 6, length-delimited). An empty list writes
      // nothing; a list of two names writes two header-and-string pairs.
      foreach (string val in this.renames)
	  {
        ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.String, writer);
        ProtoBuf.ProtoWriter.WriteString(val, writer);
      }
    }
  }
}
}
