/*
 * Carries one integer, action, as protobuf field 1, read and written by hand through protobuf-net.
 */
namespace game_common.net_msg
{

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgNewbieGuild")]
  public class MsgNewbieGuild : global::ProtoBuf.Net.Msg
  {
    public MsgNewbieGuild() => _MsgId = 2799324775U;

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"action", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int action = default(int);
    public override void Read(global::ProtoBuf.ProtoReader reader)
    {
      int num;
      // Loops until the end marker. Fields other than 1 are skipped, and a second field 1 replaces
      // the first.
      while ((num = reader.ReadFieldHeader()) > 0)
        switch (num)
        {
          case 1:
            {
              action = reader.ReadInt32();
              break;
            }
          default:
            {
              reader.SkipField();
              break;
            }
        }
    }

    public override void Write(global::ProtoBuf.ProtoWriter writer)
    {
      // Zero is not sent, so an action of zero produces an empty message that reads back as zero.
      if(action != default(int))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader( 1, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(action, writer);
      }
    }

  }

}
