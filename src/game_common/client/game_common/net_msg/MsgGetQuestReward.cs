/*
 * Carries a quest-reward exchange of an integer type, an integer result ret and a string reason,
 * each an optional protobuf field. Read and Write walk the same three field numbers. Because Write
 * drops zero and empty values, the receiver rebuilds them from its initializers.
 */
namespace game_common.net_msg
{

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgGetQuestReward")]
  public class MsgGetQuestReward : global::ProtoBuf.Net.Msg
  {
    public MsgGetQuestReward() => _MsgId = 2009405668U;

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int type = default(int);

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int ret = default(int);

    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"reason", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string reason = "";
    public override void Read(global::ProtoBuf.ProtoReader reader)
    {
      int num;
      // Reads field headers until zero marks the end. Numbers other than 1 to 3 are skipped, and
      // repeated numbers overwrite earlier values.
      while ((num = reader.ReadFieldHeader()) > 0)
        switch (num)
        {
          case 1:
            {
              type = reader.ReadInt32();
              break;
            }
          case 2:
            {
              ret = reader.ReadInt32();
              break;
            }
          case 3:
            {
              reason = reader.ReadString();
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
    /// Example: type 2, ret 0 and an empty reason write only field 1, and the receiving Read leaves
    /// ret at 0 and reason at the empty string. A negative type or ret takes ten bytes as a
    /// TwosComplement varint.
    /// </summary>
    public override void Write(global::ProtoBuf.ProtoWriter writer)
    {
      if(type != default(int))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader( 1, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(type, writer);
      }
      if(ret != default(int))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader( 2, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(ret, writer);
      }
      if(reason != "")
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader( 3, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(reason, writer);
      }
    }

  }

}
