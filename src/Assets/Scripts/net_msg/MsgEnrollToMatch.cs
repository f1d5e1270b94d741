/*
 * A five-field protobuf message of unsigned integers with hand-written Read and Write methods.
 * Every field starts at 0, Write sends only nonzero fields as varints in ascending number order,
 * and Read assigns whichever fields arrive. This makes 0 both the default and the one value that
 * is never transmitted.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
using ProtoBuf.Net;

namespace game_common.net_msg
{
    /// <summary>
    /// Like DungeonPlayerInfo, it sets a fixed _MsgId in its constructor, and its ProtoMember
    /// numbers must match the case labels in Read and the headers in Write.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgEnrollToMatch")]
  public class MsgEnrollToMatch : global::ProtoBuf.Net.Msg 
  {
    public MsgEnrollToMatch()
    {
      this._MsgId = 2665792288;
    }
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"enrollid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint enrollid = default(uint);

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"playerid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint playerid = default(uint);

    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"action", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint action = default(uint);

    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint state = default(uint);

    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"context", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint context = default(uint);

    /// <summary>
    /// Loops until ReadFieldHeader returns 0. Each known field overwrites its member, so when a
    /// header repeats, the last value wins. Unknown numbers are skipped by wire type instead of
    /// causing a failure.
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
                action = reader.ReadUInt32();
                break;
            case 4:
                state = reader.ReadUInt32();
                break;
            case 5:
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
            // A zero value is skipped, so a receiver cannot tell an explicit 0 from an omitted
            // field: both read back as 0.
            ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            ProtoWriter.WriteUInt32(enrollid, writer);
        }
        if (playerid != default(uint))
        {
            ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
            ProtoWriter.WriteUInt32(playerid, writer);
        }
        if (action != default(uint))
        {
            ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
            ProtoWriter.WriteUInt32(action, writer);
        }
        if (state != default(uint))
        {
            ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
            ProtoWriter.WriteUInt32(state, writer);
        }
        // Field 5 is the last one written; a message with all five fields at 0 encodes to an empty
        // payload.
        if (context != default(uint))
        {
            ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
            ProtoWriter.WriteUInt32(context, writer);
        }
    }

}
}
