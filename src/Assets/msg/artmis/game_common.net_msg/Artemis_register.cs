/*
 * Defines the ping and pong network messages and registers them with a message factory so they can
 * be created as typed objects. Each class sets its fixed message id in its constructor, reads
 * protobuf fields by number in Read and writes its non-zero fields in Write. The ProtoMember
 * numbers, the Read cases and the Write headers must agree for data to round-trip.
 */
using System;
using ProtoBuf;

namespace game_common.net_msg
{
	public class Artemis_register
	{
        /// <summary>
        /// Each RegCreator call hands the factory one message type from this file; a new message
        /// type needs its own line.
        /// </summary>
        public static void Register(ProtoBuf.Net.MsgFactory factory)
        {
            factory.RegCreator<MsgPingPackage>();
            factory.RegCreator<MsgStartPing>();
            factory.RegCreator<MsgResponseStartPing>();
            factory.RegCreator<MsgPongPackage>();
            factory.RegCreator<MsgBase>();
        }
	}

    [Serializable]
    [ProtoContract(Name = @"MsgPingPackage")]
    public class MsgPingPackage : ProtoBuf.Net.Msg
    {

      [ProtoMember(1, IsRequired = false, Name = @"PingTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [global::System.ComponentModel.DefaultValue(default(uint))]
      public uint PingTime = default(uint);

      /// <summary>
      /// ElapsedTime is field 2; the field numbers, not the names, identify values in the encoded
      /// data.
      /// </summary>
      [ProtoMember(2, IsRequired = false, Name = @"ElapsedTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [global::System.ComponentModel.DefaultValue(default(uint))]
      public uint ElapsedTime = default(uint);

      public MsgPingPackage()
      {
        // Every instance carries its type's fixed id before Read or Write runs.
        this._MsgId = 2967996528U;
      }

      public override void Read(ProtoReader reader)
      {
          int field;
          // ReadFieldHeader returns 0 at the end of the message, which ends the loop. Fields may
          // arrive in any order, and a repeated field overwrites the earlier value.
          while ((field = reader.ReadFieldHeader()) > 0)
          {
              switch(field)
              {
                  case 1:
                      PingTime = reader.ReadUInt32();
                      break;
                  case 2:
                      ElapsedTime = reader.ReadUInt32();
                      break;
                  // Unknown field numbers are skipped, so data with extra fields from a newer
                  // schema still reads.
                  default:
                      reader.SkipField();
                      break;
              }
          }
      }
      public override void Write(ProtoWriter writer)
      {
          // Zero is not sent; the reader keeps its own default of zero, so the value still
          // round-trips.
          if (PingTime != 0)
          {
              // Variant is the varint wire type, which ReadUInt32 in Read expects for this field.
              ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
              ProtoWriter.WriteUInt32(PingTime, writer);
          }
          if (ElapsedTime != 0)
          {
              ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
              ProtoWriter.WriteUInt32(ElapsedTime, writer);
          }
      }
    }

    [Serializable]
    [ProtoContract(Name = @"MsgStartPing")]
    public class MsgStartPing : ProtoBuf.Net.Msg
    {

      public MsgStartPing()
      {
        this._MsgId = 3007742194U;
      }

      /// <summary>
      /// With no fields, the encoded body is empty.
      /// </summary>
      public override void Read(ProtoReader reader)
      {
      }
      public override void Write(ProtoWriter writer)
      {
      }
    }

    [Serializable]
    [ProtoContract(Name = @"MsgResponseStartPing")]
    public class MsgResponseStartPing : ProtoBuf.Net.Msg
    {

      [ProtoMember(1, IsRequired = false, Name = @"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [global::System.ComponentModel.DefaultValue(default(uint))]
      public uint time = default(uint);

        public MsgResponseStartPing()
        {
          this._MsgId = 2651670018U;
        }

        /// <summary>
        /// Fields absent from the data keep their current value, which is zero on a fresh instance,
        /// so a reused object may still hold an earlier time.
        /// </summary>
        public override void Read(ProtoReader reader)
        {
            int field;
            while ((field = reader.ReadFieldHeader()) > 0)
            {
                switch(field)
                {
                    case 1:
                        time = reader.ReadUInt32();
                        break;
                    default:
                        reader.SkipField();
                        break;
                }
            }
        }
        /// <summary>
        /// Must write field 1 with Variant to match case 1 in Read.
        /// </summary>
        public override void Write(ProtoWriter writer)
        {
            if (time != 0)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                ProtoWriter.WriteUInt32(time, writer);
            }
        }
    }

  [Serializable]
  [ProtoContract(Name = @"MsgPongPackage")]
  public class MsgPongPackage : ProtoBuf.Net.Msg
  {

    [ProtoMember(1, IsRequired = false, Name = @"PingTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint PingTime = default(uint);

    [ProtoMember(2, IsRequired = false, Name = @"PongTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint PongTime = default(uint);

    [ProtoMember(3, IsRequired = false, Name = @"utcsec", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint utcsec = default(uint);

    [ProtoMember(4, IsRequired = false, Name = @"utcmsec", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint utcmsec = default(uint);

    public MsgPongPackage()
    {
      this._MsgId = 3187046455U;
    }

    /// <summary>
    /// Cases 1 to 4 must match the ProtoMember numbers above; a mismatch sends a value into the
    /// wrong field.
    /// </summary>
    public override void Read(ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            switch(field)
            {
                case 1:
                    PingTime = reader.ReadUInt32();
                    break;
                case 2:
                    PongTime = reader.ReadUInt32();
                    break;
                case 3:
                    utcsec = reader.ReadUInt32();
                    break;
                case 4:
                    utcmsec = reader.ReadUInt32();
                    break;
                default:
                    reader.SkipField();
                    break;
            }
        }
    }
    /// <summary>
    /// Fields are written in ascending number, each only when non-zero, so an all-zero pong has an
    /// empty body.
    /// </summary>
    public override void Write(ProtoWriter writer)
    {
        if (PingTime != 0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteUInt32(PingTime, writer);
        }
        if (PongTime != 0)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteUInt32(PongTime, writer);
        }
        if (utcsec != 0)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteUInt32(utcsec, writer);
        }
        if (utcmsec != 0)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
            ProtoWriter.WriteUInt32(utcmsec, writer);
        }
    }
  }

  [Serializable]
  [ProtoContract(Name = @"MsgBase")]
  public class MsgBase : ProtoBuf.Net.Msg
  {

    public MsgBase()
    {
      this._MsgId = 3340545781U;
    }

    /// <summary>
    /// Has no fields, like MsgStartPing, so the body is empty.
    /// </summary>
    public override void Read(ProtoReader reader)
    {
    }
    public override void Write(ProtoWriter writer)
    {
    }
  }


}
