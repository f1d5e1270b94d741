/*
 * Encodes and decodes one protobuf-net message that holds a list of TankData entries and five
 * scalar fields, using hand-written Read and Write methods instead of reflection. Write emits
 * fields in ascending field-number order and leaves out every scalar still at its default. Read
 * leaves any field that is absent from the input at its initial value, so a default value and an
 * omitted field decode the same way. Read appends to the existing tankdata list and never clears
 * it, so each decode needs a fresh instance or previous entries stay mixed in.
 */
using System;
using System.Collections.Generic;
namespace game_common.net_msg
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgUpdateTankInfo")]
  public class MsgUpdateTankInfo : global::ProtoBuf.Net.Msg
  {
    public MsgUpdateTankInfo()
    {
        // A fixed id that differs from every id set in the sibling message classes. Setting it in
        // the constructor means each new instance carries it, including instances created only for
        // decoding.
        _MsgId = 982015953;
    }
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int type = default(int);
    
    /// <summary>
    /// Repeated field 2. It is readonly and created inline, so it is never replaced, and Read only
    /// adds entries to it.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name=@"tankdata", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public readonly global::System.Collections.Generic.List<TankData> tankdata = new global::System.Collections.Generic.List<TankData>();
    
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"curtanktype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int curtanktype = default(int);
    
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
    public uint time = default(uint);
    
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"limitnum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int limitnum = default(int);
    
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"nextgold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int nextgold = default(int);

    public override void Read(global::ProtoBuf.ProtoReader reader)
    {
        while (true)
          {
            int fieldNumber = reader.ReadFieldHeader();
            if (fieldNumber <= 0)
              break;
            switch (fieldNumber)
            {
                case 1:
                    this.type = reader.ReadInt32(); 
                    break;
                case 2:
                    // Holds the current field number (2) for the inner loop. TryReadFieldHeader
                    // consumes the next header only when it has this number, so consecutive
                    // records are read here. Any other header is left for the outer loop, and a
                    // later non-adjacent field 2 comes back into this case and still appends.
                    int num2 = reader.FieldNumber;
                    do
                    {
                        // StartSubItem limits the reader to this length-prefixed nested message,
                        // so TankData.Read stops at its end. The token must then go to EndSubItem
                        // to return the reader to the outer message.
                        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem (reader);
                        TankData tmp1 = new TankData();
                        tmp1.Read(reader);
                        this.tankdata.Add(tmp1);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    }
                    while (reader.TryReadFieldHeader(num2));
                    break;
                case 3:
                    this.curtanktype = reader.ReadInt32(); 
                    break;
                case 4:
                    this.time = reader.ReadUInt32(); 
                    break;
                case 5:
                    this.limitnum = reader.ReadInt32(); 
                    break;
                case 6:
                    this.nextgold = reader.ReadInt32(); 
                    break;
                default:
                    // Unknown field numbers are skipped instead of failing, so input with extra
                    // fields still decodes.
                    reader.SkipField();
                    break;
            }
        }
    }
    
    public override void Write(global::ProtoBuf.ProtoWriter writer)
    {
        if (this.type != default(int))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(this.type, writer);
        }
        // Each item goes out as its own length-delimited field 2 record rather than a packed
        // block. An empty list writes nothing, and decoding adds one TankData for each record.
        if (this.tankdata != null)
        {
            foreach (TankData item in this.tankdata)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, writer);
                item.Write(writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        if (this.curtanktype != default(int))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(this.curtanktype, writer);
        }
        // time is unsigned, so it is written with WriteUInt32 to match the ReadUInt32 in Read.
        if (this.time != default(uint))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteUInt32(this.time, writer);
        }
        if (this.limitnum != default(int))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(this.limitnum, writer);
        }
        if (this.nextgold != default(int))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(this.nextgold, writer);
        }
    }
  }
}
