/*
 * Carries a buy-energy message as four optional integers and converts it to and from protobuf wire
 * format by hand through the protobuf-net reader and writer. Write emits a field only when it is
 * nonzero, and Read leaves any field that never arrives at its zero initializer, so zero and
 * absent mean the same on both ends.
 */
namespace game_common.net_msg
{

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgBuyEnergy")]
  public class MsgBuyEnergy : global::ProtoBuf.Net.Msg
  {
    public MsgBuyEnergy() => _MsgId = 1593999081U;

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"action", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int action = default(int);

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int num = default(int);

    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"gold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int gold = default(int);

    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int ret = default(int);
    public override void Read(global::ProtoBuf.ProtoReader reader)
    {
      // This local shadows the num field, so case 2 must assign through this.num; dropping the
      // qualifier would store into the local and leave the field at zero.
      int num;
      // ReadFieldHeader returns zero at the end of the message. Unknown field numbers are skipped,
      // and a repeated number overwrites the earlier value.
      while ((num = reader.ReadFieldHeader()) > 0)
        switch (num)
        {
          case 1:
            {
              action = reader.ReadInt32();
              break;
            }
          case 2:
            {
              this.num = reader.ReadInt32();
              break;
            }
          case 3:
            {
              gold = reader.ReadInt32();
              break;
            }
          case 4:
            {
              ret = reader.ReadInt32();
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
    /// Example: action 0, num 3, gold 10 and ret 0 put only fields 2 and 3 on the wire.
    /// </summary>
    public override void Write(global::ProtoBuf.ProtoWriter writer)
    {
      if(action != default(int))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader( 1, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(action, writer);
      }
      if(num != default(int))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader( 2, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(num, writer);
      }
      if(gold != default(int))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader( 3, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(gold, writer);
      }
      if(ret != default(int))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader( 4, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(ret, writer);
      }
    }

  }

}
