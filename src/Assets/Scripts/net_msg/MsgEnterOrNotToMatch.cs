/*
 * A four-field protobuf message of unsigned integers, encoded by hand in the same way as
 * MsgEnrollToMatch. Write sends the nonzero fields as varints in ascending number order, and Read
 * fills whichever fields arrive, leaving the rest at 0.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
using ProtoBuf.Net;

namespace game_common.net_msg
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgEnterOrNotToMatch")]
  public class MsgEnterOrNotToMatch : global::ProtoBuf.Net.Msg 
  {
    public MsgEnterOrNotToMatch()
    {
      // Fixed message id, different from MsgEnrollToMatch's, set on every new instance.
      this._MsgId = 3570802172;
    }
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"enrollid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint enrollid = default(uint);

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"playerid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint playerid = default(uint);

    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"answer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint answer = default(uint);

    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"context", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint context = default(uint);

    /// <summary>
    /// Reads until ReadFieldHeader returns 0. A later duplicate of a field overwrites the earlier
    /// value, and unknown field numbers are skipped.
    /// </summary>
    public override void Read(ProtoReader reader)
    {
      int field = 0;

      while((field = reader.ReadFieldHeader())> 0)
      {
        switch (field) {
            case 1:
                enrollid = reader.ReadUInt32();
                break;
            case 2:
                playerid = reader.ReadUInt32();
                break;
            case 3:
                answer = reader.ReadUInt32();
                break;
            case 4:
                context = reader.ReadUInt32();
                break;

            default:
                reader.SkipField();
                break;
        }
      }
    }

    public override void Write(ProtoWriter writer)
    {
      // write non-repeated
        if (enrollid != default(uint))
        {
            // The field numbers and WireType.Variant here must match the case labels in Read.
            // Zero-valued fields produce no bytes, so an all-zero message encodes to an empty
            // payload and reads back unchanged.
            ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            ProtoWriter.WriteUInt32(enrollid, writer);
        }
        if (playerid != default(uint))
        {
            ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
            ProtoWriter.WriteUInt32(playerid, writer);
        }
        if (answer != default(uint))
        {
            ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
            ProtoWriter.WriteUInt32(answer, writer);
        }
        if (context != default(uint))
        {
            ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
            ProtoWriter.WriteUInt32(context, writer);
        }
    }

}
}
