/*
 * Describes a nested entry with an unsigned number, a name and a list of AreaInfo sub-messages in
 * field 3. It is the element type of the lists in MsgResponseLogin, where each instance is read
 * and written between StartSubItem and EndSubItem. Its own list entries are nested one level
 * deeper in the same way.
 */
namespace game_common.net_msg{

using System;

[Serializable, ProtoBuf.ProtoContract(Name=@"WorldInfo")]
public class WorldInfo : ProtoBuf.Net.Msg
{

	[ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mainareaid", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
	[System.ComponentModel.DefaultValueAttribute(default(uint))]
	public uint mainareaid;

	[ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = ProtoBuf.DataFormat.Default)]
	[System.ComponentModel.DefaultValueAttribute("")]
	public string name = string.Empty;

	/// <summary>
	/// areainfo is readonly, and Read only appends to it.
	/// </summary>
	[ProtoBuf.ProtoMember(3, Name=@"areainfo", DataFormat = ProtoBuf.DataFormat.Default)]
	public readonly System.Collections.Generic.List<AreaInfo> areainfo = new System.Collections.Generic.List<AreaInfo>();

  public WorldInfo()
  {
    this._MsgId = 3058679276u;
  }

  public override void Read(global::ProtoBuf.ProtoReader reader)
  {
    int field;
    while ((field = reader.ReadFieldHeader()) > 0) switch (field)
    {
    	case 1:
    	{
    		uint val = reader.ReadUInt32();
            mainareaid = val;
            break;
    	}
    	case 2:
    	{
    		string val = reader.ReadString();
            name = val;
            break;
    	}
    	case 3:
	    {
            int lastField = reader.FieldNumber;
		    do
		    {
                // Each AreaInfo is bounded by its own sub-item, so AreaInfo.Read stops at the end
                // of the entry and the loop can then test for another field 3 header.
                ProtoBuf.SubItemToken subItemToken = ProtoBuf.ProtoReader.StartSubItem(reader);
      		    AreaInfo val = new AreaInfo();
                val.Read(reader);
                this.areainfo.Add(val);
                ProtoBuf.ProtoReader.EndSubItem(subItemToken, reader);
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
	if (mainareaid != 0u)
	{
      ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
	  ProtoBuf.ProtoWriter.WriteUInt32(mainareaid, writer);
    }
	if (name != string.Empty)
	{
      ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
	  ProtoBuf.ProtoWriter.WriteString(name, writer);
    }
    if (this.areainfo != null)
    {
      foreach (AreaInfo val in this.areainfo)
	  {
        // Every AreaInfo is written as field 3 with header 0x1A. An empty list adds no bytes to
        // the entry.
        ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
        ProtoBuf.SubItemToken subItemToken = ProtoBuf.ProtoWriter.StartSubItem(val, writer);
        val.Write(writer);
        ProtoBuf.ProtoWriter.EndSubItem(subItemToken, writer);
      }
    }
  }
}
}
