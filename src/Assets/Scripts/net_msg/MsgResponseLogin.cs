/*
 * Decodes and encodes a login reply holding a user name, a failure text, an unsigned number and
 * three lists of WorldInfo entries in fields 4, 5 and 6. Scalars are read by field number. Each
 * list field is read as nested messages, each bracketed by StartSubItem and EndSubItem, so
 * WorldInfo.Read sees only its own bytes. Write emits the scalars only when non-default, then
 * every element of each list as a length-delimited nested message.
 */
namespace game_common.net_msg{

using System;

[Serializable, ProtoBuf.ProtoContract(Name=@"MsgResponseLogin")]
public class MsgResponseLogin : ProtoBuf.Net.Msg
{

	[ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"username", DataFormat = ProtoBuf.DataFormat.Default)]
	[System.ComponentModel.DefaultValueAttribute("")]
	public string username = string.Empty;

	[ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"failReson", DataFormat = ProtoBuf.DataFormat.Default)]
	[System.ComponentModel.DefaultValueAttribute("")]
	public string failReson = string.Empty;

	[ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"forbiddentime", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
	[System.ComponentModel.DefaultValueAttribute(default(uint))]
	public uint forbiddentime;

	/// <summary>
	/// The three lists share one element type and differ only in field number. They are readonly,
	/// and Read appends to them.
	/// </summary>
	[ProtoBuf.ProtoMember(4, Name=@"worldinfo", DataFormat = ProtoBuf.DataFormat.Default)]
	public readonly System.Collections.Generic.List<WorldInfo> worldinfo = new System.Collections.Generic.List<WorldInfo>();

	[ProtoBuf.ProtoMember(5, Name=@"recentdata", DataFormat = ProtoBuf.DataFormat.Default)]
	public readonly System.Collections.Generic.List<WorldInfo> recentdata = new System.Collections.Generic.List<WorldInfo>();

	[ProtoBuf.ProtoMember(6, Name=@"recommend", DataFormat = ProtoBuf.DataFormat.Default)]
	public readonly System.Collections.Generic.List<WorldInfo> recommend = new System.Collections.Generic.List<WorldInfo>();

  public MsgResponseLogin()
  {
    this._MsgId = 827577296u;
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
            failReson = val;
            break;
    	}
    	case 3:
    	{
    		uint val = reader.ReadUInt32();
            forbiddentime = val;
            break;
    	}
    	case 4:
	    {
            // lastField lets TryReadFieldHeader keep the loop going while the next header is also
            // field 4. A header with a different number ends this case and is read by the outer
            // loop.
            int lastField = reader.FieldNumber;
		    do
		    {
                // StartSubItem reads the length prefix and limits the reader to that many bytes.
                // This makes the ReadFieldHeader loop inside WorldInfo.Read return 0 at the end of
                // this entry instead of running into the parent's fields.
                ProtoBuf.SubItemToken subItemToken = ProtoBuf.ProtoReader.StartSubItem(reader);
      		    WorldInfo val = new WorldInfo();
                val.Read(reader);
                this.worldinfo.Add(val);
                // EndSubItem must follow the nested Read and use the same token. It returns the
                // reader to the parent message, so the next TryReadFieldHeader reads a top-level
                // header.
                ProtoBuf.ProtoReader.EndSubItem(subItemToken, reader);
            } while (reader.TryReadFieldHeader(lastField));
	        break;
        }
    	case 5:
	    {
            int lastField = reader.FieldNumber;
		    do
		    {
                ProtoBuf.SubItemToken subItemToken = ProtoBuf.ProtoReader.StartSubItem(reader);
      		    WorldInfo val = new WorldInfo();
                val.Read(reader);
                this.recentdata.Add(val);
                ProtoBuf.ProtoReader.EndSubItem(subItemToken, reader);
            } while (reader.TryReadFieldHeader(lastField));
	        break;
        }
    	case 6:
	    {
            int lastField = reader.FieldNumber;
		    do
		    {
                ProtoBuf.SubItemToken subItemToken = ProtoBuf.ProtoReader.StartSubItem(reader);
      		    WorldInfo val = new WorldInfo();
                val.Read(reader);
                this.recommend.Add(val);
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
	if (username != string.Empty)
	{
      ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
	  ProtoBuf.ProtoWriter.WriteString(username, writer);
    }
	if (failReson != string.Empty)
	{
      ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
	  ProtoBuf.ProtoWriter.WriteString(failReson, writer);
    }
	if (forbiddentime != 0u)
	{
      ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
	  ProtoBuf.ProtoWriter.WriteUInt32(forbiddentime, writer);
    }
    if (this.worldinfo != null)
    {
      foreach (WorldInfo val in this.worldinfo)
	  {
        // Nested messages are length-prefixed, so field 4 uses the length-delimited wire type; the
        // header byte is 0x22.
        ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, writer);
        // StartSubItem opens the nested message, val.Write writes its body and EndSubItem closes
        // it with the token, which lets the writer place the body's length before it. The three
        // calls must stay paired and in this order.
        ProtoBuf.SubItemToken subItemToken = ProtoBuf.ProtoWriter.StartSubItem(val, writer);
        val.Write(writer);
        ProtoBuf.ProtoWriter.EndSubItem(subItemToken, writer);
      }
    }
    if (this.recentdata != null)
    {
      foreach (WorldInfo val in this.recentdata)
	  {
        ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, writer);
        ProtoBuf.SubItemToken subItemToken = ProtoBuf.ProtoWriter.StartSubItem(val, writer);
        val.Write(writer);
        ProtoBuf.ProtoWriter.EndSubItem(subItemToken, writer);
      }
    }
    // recommend is written last, as field 6 with header 0x32. An empty list writes nothing, and
    // the reader then sees an empty list.
    if (this.recommend != null)
    {
      foreach (WorldInfo val in this.recommend)
	  {
        ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.String, writer);
        ProtoBuf.SubItemToken subItemToken = ProtoBuf.ProtoWriter.StartSubItem(val, writer);
        val.Write(writer);
        ProtoBuf.ProtoWriter.EndSubItem(subItemToken, writer);
      }
    }
  }
}
}
