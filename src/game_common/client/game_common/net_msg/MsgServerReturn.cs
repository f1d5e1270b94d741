/*
 * Carries a server reply with an unsigned clientmsg and result plus two repeated unsigned lists,
 * fixtype and fixdata, and hand-codes it as protobuf. Read accepts each list either packed, as one
 * length-delimited block, or unpacked, with one header per element. Write always produces the
 * unpacked form. The lists are readonly, created at construction, and Read only appends to them.
 */
namespace game_common.net_msg
{

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgServerReturn")]
  public class MsgServerReturn : global::ProtoBuf.Net.Msg
  {
    public MsgServerReturn() => _MsgId = 1174120579U;

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"clientmsg", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint clientmsg = default(uint);

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint result = default(uint);

    /// <summary>
    /// Readonly, so the list instance itself never changes; its contents are filled before Write
    /// and appended to by Read.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, Name=@"fixtype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public readonly global::System.Collections.Generic.List<uint> fixtype = new global::System.Collections.Generic.List<uint>();

    [global::ProtoBuf.ProtoMember(4, Name=@"fixdata", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public readonly global::System.Collections.Generic.List<uint> fixdata = new global::System.Collections.Generic.List<uint>();
    /// <summary>
    /// Read does not clear the lists. Decoding into an instance that already holds items leaves the
    /// old items in front of the new ones.
    /// </summary>
    public override void Read(global::ProtoBuf.ProtoReader reader)
    {
      int num;
      while ((num = reader.ReadFieldHeader()) > 0)
        switch (num)
        {
          case 1:
            {
              clientmsg = reader.ReadUInt32();
              break;
            }
          case 2:
            {
              result = reader.ReadUInt32();
              break;
            }
          case 3:
            {
              // A wire type other than length-delimited means the unpacked form: read the current
              // value, then keep reading while the next header carries the same field number.
              if (reader.WireType != global::ProtoBuf.WireType.String)
              {
                // Holds the field number, 3, used to recognise further consecutive elements.
                int length2 = reader.FieldNumber;
                do
                {
                  fixtype.Add(reader.ReadUInt32());
                }
                while (reader.TryReadFieldHeader(length2));
              }
              else
              {
                // Packed form: a single length-delimited block of varints, read until the
                // sub-item's bytes run out.
                global::ProtoBuf.SubItemToken token2 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, reader))
                  fixtype.Add(reader.ReadUInt32());
                global::ProtoBuf.ProtoReader.EndSubItem(token2, reader);
              }
              break;
            }
          case 4:
            {
              // Same two ways of decoding as field 3, appending into fixdata.
              if (reader.WireType != global::ProtoBuf.WireType.String)
              {
                int length3 = reader.FieldNumber;
                do
                {
                  fixdata.Add(reader.ReadUInt32());
                }
                while (reader.TryReadFieldHeader(length3));
              }
              else
              {
                global::ProtoBuf.SubItemToken token3 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, reader))
                  fixdata.Add(reader.ReadUInt32());
                global::ProtoBuf.ProtoReader.EndSubItem(token3, reader);
              }
              break;
            }
          default:
            {
              reader.SkipField();
              break;
            }
        }
    }

    /// <summary>
    /// Example: clientmsg 7, result 0, fixtype [1, 2] and an empty fixdata write field 1 and then
    /// two separate field-3 entries. An empty list writes nothing.
    /// </summary>
    public override void Write(global::ProtoBuf.ProtoWriter writer)
    {
      if(clientmsg != default(uint))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader( 1, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteUInt32(clientmsg, writer);
      }
      if(result != default(uint))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader( 2, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteUInt32(result, writer);
      }
      if(fixtype != null)
      {
        // Each element gets its own header, so a list of n values costs n headers rather than one
        // packed block.
        foreach(var elem in fixtype)
        {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader( 3, global::ProtoBuf.WireType.Variant, writer);
          global::ProtoBuf.ProtoWriter.WriteUInt32(elem, writer);
        }
      }
      if(fixdata != null)
      {
        foreach(var elem in fixdata)
        {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader( 4, global::ProtoBuf.WireType.Variant, writer);
          global::ProtoBuf.ProtoWriter.WriteUInt32(elem, writer);
        }
      }
    }

  }

}
