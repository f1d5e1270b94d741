/*
 * Carries two repeated string lists, field 1 and field 2, and has no scalar fields. Read appends
 * each string to the list that matches its field number. Write emits one header-and-string pair
 * per element: first every field 1 entry, then every field 2 entry.
 */
namespace game_common.net_msg{

using System;

[Serializable, ProtoBuf.ProtoContract(Name=@"MsgResponseRandomName")]
public class MsgResponseRandomName : ProtoBuf.Net.Msg
{

	[ProtoBuf.ProtoMember(1, Name=@"boynames", DataFormat = ProtoBuf.DataFormat.Default)]
	public readonly System.Collections.Generic.List<string> boynames = new System.Collections.Generic.List<string>();

	[ProtoBuf.ProtoMember(2, Name=@"girlnames", DataFormat = ProtoBuf.DataFormat.Default)]
	public readonly System.Collections.Generic.List<string> girlnames = new System.Collections.Generic.List<string>();

  public MsgResponseRandomName()
  {
    this._MsgId = 688355127u;
  }

  public override void Read(global::ProtoBuf.ProtoReader reader)
  {
    int field;
    while ((field = reader.ReadFieldHeader()) > 0) switch (field)
    {
    	case 1:
	    {
            // The do/while consumes consecutive field 1 entries without returning to the outer
            // switch. Entries split up by field 2 come back here and are appended after the
            // earlier ones.
            int lastField = reader.FieldNumber;
		    do
		    {
      		    string val = reader.ReadString();
                this.boynames.Add(val);
            } while (reader.TryReadFieldHeader(lastField));
	        break;
        }
    	case 2:
	    {
            int lastField = reader.FieldNumber;
		    do
		    {
      		    string val = reader.ReadString();
                this.girlnames.Add(val);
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
    // With both lists empty, Write produces no bytes at all.
    if (this.boynames != null)
    {
      foreach (string val in this.boynames)
	  {
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
        ProtoBuf.ProtoWriter.WriteString(val, writer);
      }
    }
    if (this.girlnames != null)
    {
      foreach (string val in this.girlnames)
	  {
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
        ProtoBuf.ProtoWriter.WriteString(val, writer);
      }
    }
  }
}
}
