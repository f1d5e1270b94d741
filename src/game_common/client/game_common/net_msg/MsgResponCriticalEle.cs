/*
 * Carries ten player values, among them goldnum, coinnum, energy, experience, level and the vip
 * figures, as optional protobuf fields 1 to 10, and hand-codes both directions with protobuf-net.
 * Read and Write use the same field numbers and types, so a change to one must be mirrored in the
 * other. Write omits zero values and Read leaves missing ones at their initializers. Nine fields
 * travel as varints, while experience is a double sent as an eight-byte Fixed64 value.
 */
namespace game_common.net_msg
{

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgResponCriticalEle")]
  public class MsgResponCriticalEle : global::ProtoBuf.Net.Msg
  {
    public MsgResponCriticalEle() => _MsgId = 3439173979U;

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"goldnum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint goldnum = default(uint);

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"coinnum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint coinnum = default(uint);

    /// <summary>
    /// score and energy are signed, unlike most of their neighbours, so they can carry negative
    /// values. Each negative value costs ten bytes on the wire under TwosComplement.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int score = default(int);

    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"energy", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int energy = default(int);

    /// <summary>
    /// cal_energy_time and time are unsigned 32-bit values ranging from 0 to 4294967295, and each
    /// takes up to five varint bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"cal_energy_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint cal_energy_time = default(uint);

    /// <summary>
    /// Read and Write handle this double with ReadDouble and WriteDouble under the Fixed64 wire
    /// type, so when sent it takes eight bytes plus its header.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"experience", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(double))]
    public double experience = default(double);

    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint level = default(uint);

    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint time = default(uint);

    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"viplevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint viplevel = default(uint);

    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"vipexp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint vipexp = default(uint);
    public override void Read(global::ProtoBuf.ProtoReader reader)
    {
      int num;
      // Reads headers until zero marks the end, and skips unknown numbers. Each case stores one
      // value, so a repeated field overwrites the earlier one.
      while ((num = reader.ReadFieldHeader()) > 0)
        switch (num)
        {
          case 1:
            {
              goldnum = reader.ReadUInt32();
              break;
            }
          case 2:
            {
              coinnum = reader.ReadUInt32();
              break;
            }
          case 3:
            {
              score = reader.ReadInt32();
              break;
            }
          case 4:
            {
              energy = reader.ReadInt32();
              break;
            }
          case 5:
            {
              cal_energy_time = reader.ReadUInt32();
              break;
            }
          case 6:
            {
              // Expects the Fixed64 encoding that Write produces for field 6.
              experience = reader.ReadDouble();
              break;
            }
          case 7:
            {
              level = reader.ReadUInt32();
              break;
            }
          case 8:
            {
              time = reader.ReadUInt32();
              break;
            }
          case 9:
            {
              viplevel = reader.ReadUInt32();
              break;
            }
        // Field 10 follows the same pattern as the others: a single unsigned varint assigned to
        // vipexp.
        case 10:
        {
          vipexp = reader.ReadUInt32();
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
    /// Each field is checked against its zero default and written only when it differs, in
    /// field-number order.
    /// </summary>
    public override void Write(global::ProtoBuf.ProtoWriter writer)
    {
      // Example: goldnum 100, energy 5 and every other field zero write only fields 1 and 4.
      if(goldnum != default(uint))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader( 1, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteUInt32(goldnum, writer);
      }
      if(coinnum != default(uint))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader( 2, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteUInt32(coinnum, writer);
      }
      if(score != default(int))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader( 3, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(score, writer);
      }
      if(energy != default(int))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader( 4, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(energy, writer);
      }
      if(cal_energy_time != default(uint))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader( 5, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteUInt32(cal_energy_time, writer);
      }
      // Negative zero compares equal to 0.0, so it is omitted like zero and reads back as positive
      // zero. NaN compares unequal and is written.
      if(experience != default(double))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader( 6, global::ProtoBuf.WireType.Fixed64, writer);
        global::ProtoBuf.ProtoWriter.WriteDouble(experience, writer);
      }
      if(level != default(uint))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader( 7, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteUInt32(level, writer);
      }
      if(time != default(uint))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader( 8, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteUInt32(time, writer);
      }
      if(viplevel != default(uint))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader( 9, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteUInt32(viplevel, writer);
      }
      if(vipexp != default(uint))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader( 10, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteUInt32(vipexp, writer);
      }
    }

  }

}
