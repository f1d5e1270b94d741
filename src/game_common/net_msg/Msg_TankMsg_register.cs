/*
 * Defines ten protobuf-net message classes that each derive from ProtoBuf.Net.Msg, set their own
 * fixed id in the constructor, and hand-code Read and Write over their public fields. Read loops
 * over field headers until ReadFieldHeader returns zero or less, stores each known field, and
 * skips the rest. Write emits fields in ascending field-number order and omits any int that is 0
 * and any string equal to string.Empty. Because absent fields keep their initializers on read,
 * default values survive a round trip without ever being sent. For each class, the ProtoMember
 * numbers, the Read cases and the Write headers must stay in step.
 */
using System;
namespace game_common.net_msg
{
    /// <summary>
    /// Has int fields type, costtype and ret at numbers 1 to 3 and string reason at 4. The Name
    /// given in ProtoContract is separate from the numeric id set in the constructor.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgBuyTank")]
  public class MsgBuyTank : global::ProtoBuf.Net.Msg
  {
    public MsgBuyTank()
    {
        // Every id assigned in this file is larger than int.MaxValue, so the inherited _MsgId must
        // be of a type wider than int for these assignments to compile.
        _MsgId = 2594192832;
    }
    
    /// <summary>
    /// The DefaultValue attribute, the field initializer and the check in Write all use 0. Changing
    /// the default in only one of these places would cause a nonzero default to be dropped on write
    /// or misread on the other side.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int type = default(int);
    
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"costtype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int costtype = default(int);
    
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int ret = default(int);
    
    /// <summary>
    /// reason starts as string.Empty, which Write treats as absent. An empty reason therefore never
    /// reaches the wire, and a reader keeps its own empty default.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"reason", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string reason = string.Empty;

    public override void Read(global::ProtoBuf.ProtoReader reader)
    {
        while (true)
          {
            // ReadFieldHeader returns 0 at the end of the input, which ends the loop. Fields may
            // arrive in any order, and a repeated scalar field simply overwrites the earlier
            // value.
            int fieldNumber = reader.ReadFieldHeader();
            if (fieldNumber <= 0)
              break;
            switch (fieldNumber)
            {
                case 1:
                    this.type = reader.ReadInt32(); 
                    break;
                case 2:
                    this.costtype = reader.ReadInt32(); 
                    break;
                case 3:
                    this.ret = reader.ReadInt32(); 
                    break;
                case 4:
                    this.reason = reader.ReadString(); 
                    break;
                default:
                    reader.SkipField();
                    break;
            }
        }
    }
    
    /// <summary>
    /// Example: type=3 with every other field at its default writes only the tag byte 0x08 (field
    /// 1, varint) followed by 3. A message with all fields at default serializes to zero bytes.
    /// </summary>
    public override void Write(global::ProtoBuf.ProtoWriter writer)
    {
        if (this.type != default(int))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(this.type, writer);
        }
        if (this.costtype != default(int))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(this.costtype, writer);
        }
        if (this.ret != default(int))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(this.ret, writer);
        }
        // The != check compares string contents, so any zero-length reason is omitted. A non-empty
        // reason goes out as field 4 with the length-delimited wire type, which gives tag byte
        // 0x22.
        if (this.reason != string.Empty)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(this.reason, writer);
        }
    }
  }
  /// <summary>
  /// Uses the same pattern with three fields: type at 1, ret at 2 and reason at 3. These numbers
  /// differ from MsgBuyTank's, so Read or Write code copied between the two classes needs its cases
  /// renumbered.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgEquipTank")]
  public class MsgEquipTank : global::ProtoBuf.Net.Msg
  {
    public MsgEquipTank()
    {
        // This id differs from every other id set in this file.
        _MsgId = 2746995692;
    }
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int type = default(int);
    
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int ret = default(int);
    
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"reason", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string reason = string.Empty;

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
                    this.ret = reader.ReadInt32(); 
                    break;
                case 3:
                    this.reason = reader.ReadString(); 
                    break;
                default:
                    reader.SkipField();
                    break;
            }
        }
    }
    
    /// <summary>
    /// Fields go out in order 1, 2, 3. Under TwosComplement a negative value such as ret = -1 is
    /// written as a ten-byte varint, because WriteInt32 sign-extends it to 64 bits.
    /// </summary>
    public override void Write(global::ProtoBuf.ProtoWriter writer)
    {
        if (this.type != default(int))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(this.type, writer);
        }
        if (this.ret != default(int))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(this.ret, writer);
        }
        if (this.reason != string.Empty)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(this.reason, writer);
        }
    }
  }
  /// <summary>
  /// Adds strengtype at number 2, between type and ret, which moves ret to 3 and reason to 4. Read
  /// and Write both follow this numbering.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgStrengthTank")]
  public class MsgStrengthTank : global::ProtoBuf.Net.Msg
  {
    public MsgStrengthTank()
    {
        _MsgId = 3542568409;
    }
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int type = default(int);
    
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"strengtype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int strengtype = default(int);
    
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int ret = default(int);
    
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"reason", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string reason = string.Empty;

    public override void Read(global::ProtoBuf.ProtoReader reader)
    {
        while (true)
          {
            // A header of 0 also comes back when the reader reaches the end of a bounded sub-item,
            // so the same loop works whether this message is at top level or nested.
            int fieldNumber = reader.ReadFieldHeader();
            if (fieldNumber <= 0)
              break;
            switch (fieldNumber)
            {
                case 1:
                    this.type = reader.ReadInt32(); 
                    break;
                case 2:
                    this.strengtype = reader.ReadInt32(); 
                    break;
                case 3:
                    this.ret = reader.ReadInt32(); 
                    break;
                case 4:
                    this.reason = reader.ReadString(); 
                    break;
                default:
                    // Skipping uses the wire type from the header just read, so an unknown field
                    // of any type is passed over and the fields after it are still read.
                    reader.SkipField();
                    break;
            }
        }
    }
    
    /// <summary>
    /// Example: type=2, strengtype=1, ret=0 and reason="" write 0x08 0x02 then 0x10 0x01 and
    /// nothing more, four bytes in all.
    /// </summary>
    public override void Write(global::ProtoBuf.ProtoWriter writer)
    {
        if (this.type != default(int))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(this.type, writer);
        }
        if (this.strengtype != default(int))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(this.strengtype, writer);
        }
        if (this.ret != default(int))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(this.ret, writer);
        }
        if (this.reason != string.Empty)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(this.reason, writer);
        }
    }
  }
  /// <summary>
  /// Has five fields: type, strengtype and price at 1 to 3, then ret at 4 and reason at 5. Compared
  /// with MsgStrengthTank, price is the one added field, and it moves ret and reason up by one
  /// number.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgQuickStrength")]
  public class MsgQuickStrength : global::ProtoBuf.Net.Msg
  {
    public MsgQuickStrength()
    {
        _MsgId = 4201843826;
    }
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int type = default(int);
    
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"strengtype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int strengtype = default(int);
    
    /// <summary>
    /// A price of 0 is never written, so a reader cannot tell a zero price from one that was not
    /// sent.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"price", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int price = default(int);
    
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int ret = default(int);
    
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"reason", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string reason = string.Empty;

    public override void Read(global::ProtoBuf.ProtoReader reader)
    {
        while (true)
          {
            // Each case calls the reader method that matches the field's declared type: ReadInt32
            // for the four int fields and ReadString for field 5.
            int fieldNumber = reader.ReadFieldHeader();
            if (fieldNumber <= 0)
              break;
            switch (fieldNumber)
            {
                case 1:
                    this.type = reader.ReadInt32(); 
                    break;
                case 2:
                    this.strengtype = reader.ReadInt32(); 
                    break;
                case 3:
                    this.price = reader.ReadInt32(); 
                    break;
                case 4:
                    this.ret = reader.ReadInt32(); 
                    break;
                case 5:
                    this.reason = reader.ReadString(); 
                    break;
                default:
                    reader.SkipField();
                    break;
            }
        }
    }
    
    /// <summary>
    /// The checks run in field-number order 1 to 5. Read accepts fields in any order, so reordering
    /// the checks would still decode correctly, but it would change the bytes produced.
    /// </summary>
    public override void Write(global::ProtoBuf.ProtoWriter writer)
    {
        if (this.type != default(int))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(this.type, writer);
        }
        if (this.strengtype != default(int))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(this.strengtype, writer);
        }
        if (this.price != default(int))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(this.price, writer);
        }
        if (this.ret != default(int))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(this.ret, writer);
        }
        if (this.reason != string.Empty)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(this.reason, writer);
        }
    }
  }
  /// <summary>
  /// Has the same three-field layout as MsgEquipTank (type 1, ret 2, reason 3) but its own contract
  /// name and id. The two classes decode identical bytes yet remain separate types.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgBuyCoating")]
  public class MsgBuyCoating : global::ProtoBuf.Net.Msg
  {
    public MsgBuyCoating()
    {
        // The constructor is the only place this instance gets its id, so an instance made any
        // other way lacks it.
        _MsgId = 2938631627;
    }
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int type = default(int);
    
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int ret = default(int);
    
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"reason", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string reason = string.Empty;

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
                    this.ret = reader.ReadInt32(); 
                    break;
                case 3:
                    this.reason = reader.ReadString(); 
                    break;
                default:
                    reader.SkipField();
                    break;
            }
        }
    }
    
    /// <summary>
    /// Example: type=7, ret=0 and reason="ok" produce 0x08 0x07, then 0x1A (field 3,
    /// length-delimited), a length byte of 2, and the two UTF-8 bytes of the text.
    /// </summary>
    public override void Write(global::ProtoBuf.ProtoWriter writer)
    {
        if (this.type != default(int))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(this.type, writer);
        }
        if (this.ret != default(int))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(this.ret, writer);
        }
        if (this.reason != string.Empty)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(this.reason, writer);
        }
    }
  }
  /// <summary>
  /// Another type/ret/reason message whose Read and Write match MsgBuyCoating's line for line. A
  /// layout change made to one of them does not carry over to the other.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgEquipCoating")]
  public class MsgEquipCoating : global::ProtoBuf.Net.Msg
  {
    public MsgEquipCoating()
    {
        // Like every id in this file, this value does not fit in an int.
        _MsgId = 3571998200;
    }
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int type = default(int);
    
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int ret = default(int);
    
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"reason", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string reason = string.Empty;

    public override void Read(global::ProtoBuf.ProtoReader reader)
    {
        while (true)
          {
            // Reading continues until the header is 0 or negative. Fields after an unknown one are
            // still read, because SkipField consumes exactly that field.
            int fieldNumber = reader.ReadFieldHeader();
            if (fieldNumber <= 0)
              break;
            switch (fieldNumber)
            {
                case 1:
                    this.type = reader.ReadInt32(); 
                    break;
                case 2:
                    this.ret = reader.ReadInt32(); 
                    break;
                case 3:
                    this.reason = reader.ReadString(); 
                    break;
                default:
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
        if (this.ret != default(int))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(this.ret, writer);
        }
        // A reason made only of spaces does not equal string.Empty, so it is still sent.
        if (this.reason != string.Empty)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(this.reason, writer);
        }
    }
  }
  /// <summary>
  /// Uses the type/ret/reason layout again, numbered 1, 2 and 3.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgBuySign")]
  public class MsgBuySign : global::ProtoBuf.Net.Msg
  {
    public MsgBuySign()
    {
        // This id is distinct from every other constructor id set in this file.
        _MsgId = 2831948551;
    }
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int type = default(int);
    
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int ret = default(int);
    
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"reason", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string reason = string.Empty;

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
                    this.ret = reader.ReadInt32(); 
                    break;
                case 3:
                    // A later field 3 in the same input replaces the reason read earlier instead
                    // of being appended to it.
                    this.reason = reader.ReadString(); 
                    break;
                default:
                    reader.SkipField();
                    break;
            }
        }
    }
    
    public override void Write(global::ProtoBuf.ProtoWriter writer)
    {
        // A type of 0 is dropped from the output, so a receiver sees type 0 whether it was sent as
        // 0 or never set.
        if (this.type != default(int))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(this.type, writer);
        }
        if (this.ret != default(int))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(this.ret, writer);
        }
        if (this.reason != string.Empty)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(this.reason, writer);
        }
    }
  }
  /// <summary>
  /// Has the same three-field layout as the sign and coating messages. Only the contract name and
  /// id distinguish it from them.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgEquipSign")]
  public class MsgEquipSign : global::ProtoBuf.Net.Msg
  {
    public MsgEquipSign()
    {
        _MsgId = 2446849323;
    }
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int type = default(int);
    
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int ret = default(int);
    
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"reason", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string reason = string.Empty;

    public override void Read(global::ProtoBuf.ProtoReader reader)
    {
        while (true)
          {
            // A negative header number also ends the loop, not only zero.
            int fieldNumber = reader.ReadFieldHeader();
            if (fieldNumber <= 0)
              break;
            switch (fieldNumber)
            {
                case 1:
                    this.type = reader.ReadInt32(); 
                    break;
                case 2:
                    this.ret = reader.ReadInt32(); 
                    break;
                case 3:
                    this.reason = reader.ReadString(); 
                    break;
                default:
                    reader.SkipField();
                    break;
            }
        }
    }
    
    /// <summary>
    /// Nothing is written for a field unless it differs from its default, so calling Write on a new
    /// instance produces no bytes.
    /// </summary>
    public override void Write(global::ProtoBuf.ProtoWriter writer)
    {
        if (this.type != default(int))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(this.type, writer);
        }
        if (this.ret != default(int))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(this.ret, writer);
        }
        if (this.reason != string.Empty)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(this.reason, writer);
        }
    }
  }
  /// <summary>
  /// Uses the type/ret/reason layout numbered 1 to 3, like the sign and coating messages above.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgExchangeCoin")]
  public class MsgExchangeCoin : global::ProtoBuf.Net.Msg
  {
    public MsgExchangeCoin()
    {
        _MsgId = 3391772956;
    }
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int type = default(int);
    
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int ret = default(int);
    
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"reason", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string reason = string.Empty;

    public override void Read(global::ProtoBuf.ProtoReader reader)
    {
        while (true)
          {
            // Fields missing from the input keep their initializers: 0 for type and ret,
            // string.Empty for reason.
            int fieldNumber = reader.ReadFieldHeader();
            if (fieldNumber <= 0)
              break;
            switch (fieldNumber)
            {
                case 1:
                    this.type = reader.ReadInt32(); 
                    break;
                case 2:
                    this.ret = reader.ReadInt32(); 
                    break;
                case 3:
                    this.reason = reader.ReadString(); 
                    break;
                default:
                    reader.SkipField();
                    break;
            }
        }
    }
    
    /// <summary>
    /// Example: ret=2 alone produces tag 0x10 followed by the single varint byte 0x02.
    /// </summary>
    public override void Write(global::ProtoBuf.ProtoWriter writer)
    {
        if (this.type != default(int))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(this.type, writer);
        }
        if (this.ret != default(int))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(this.ret, writer);
        }
        if (this.reason != string.Empty)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(this.reason, writer);
        }
    }
  }
  /// <summary>
  /// This is the only class in this file whose field 1 is a string, code. The ints ret, gold, coin
  /// and score follow at 2 to 5, and a second string, extend, is at 6.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgExchangeCode")]
  public class MsgExchangeCode : global::ProtoBuf.Net.Msg
  {
    public MsgExchangeCode()
    {
        // This constructor assigns a fixed id distinct from the other nine in this file.
        _MsgId = 3898015449;
    }
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"code", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string code = string.Empty;
    
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int ret = default(int);
    
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"gold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int gold = default(int);
    
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"coin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int coin = default(int);
    
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int score = default(int);
    
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"extend", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string extend = string.Empty;

    public override void Read(global::ProtoBuf.ProtoReader reader)
    {
        while (true)
          {
            int fieldNumber = reader.ReadFieldHeader();
            if (fieldNumber <= 0)
              break;
            switch (fieldNumber)
            {
                // code is read as a length-delimited string. If it is absent from the input it
                // stays string.Empty.
                case 1:
                    this.code = reader.ReadString(); 
                    break;
                case 2:
                    this.ret = reader.ReadInt32(); 
                    break;
                case 3:
                    this.gold = reader.ReadInt32(); 
                    break;
                case 4:
                    this.coin = reader.ReadInt32(); 
                    break;
                case 5:
                    this.score = reader.ReadInt32(); 
                    break;
                case 6:
                    this.extend = reader.ReadString(); 
                    break;
                default:
                    reader.SkipField();
                    break;
            }
        }
    }
    
    public override void Write(global::ProtoBuf.ProtoWriter writer)
    {
        // Field 1 uses the String wire type here instead of Variant. An empty code is left out, so
        // a reader ends up with the same empty default.
        if (this.code != string.Empty)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(this.code, writer);
        }
        if (this.ret != default(int))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(this.ret, writer);
        }
        // gold, coin and score are each sent only when nonzero. For example, gold=100 writes tag
        // 0x18 and the single varint byte 0x64.
        if (this.gold != default(int))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(this.gold, writer);
        }
        if (this.coin != default(int))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(this.coin, writer);
        }
        if (this.score != default(int))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(this.score, writer);
        }
        // extend follows the same empty-string rule as code and is written last, as field 6 with
        // tag 0x32.
        if (this.extend != string.Empty)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(this.extend, writer);
        }
    }
  }
}
