/*
 * Wraps a single nested PlayerInfo in protobuf field 1 and codes it by hand. The inner fields go
 * to PlayerInfo's own Read and Write, placed between sub-item start and end markers.
 */
namespace game_common.net_msg
{

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgResponseRefresh")]
  public class MsgResponseRefresh : global::ProtoBuf.Net.Msg
  {
    public MsgResponseRefresh() => _MsgId = 3088544952U;

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::game_common.net_msg.PlayerInfo data = default(global::game_common.net_msg.PlayerInfo);
    public override void Read(global::ProtoBuf.ProtoReader reader)
    {
      int num;
      while ((num = reader.ReadFieldHeader()) > 0)
        switch (num)
        {
          case 1:
            {
              var subs_2 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
              // An existing data object is reused, so repeated occurrences of field 1 are read
              // into the same PlayerInfo. A new one is created only when none exists yet.
              if (data == null)
                data = new PlayerInfo();
              data.Read(reader);
              global::ProtoBuf.ProtoReader.EndSubItem(subs_2, reader);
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
      // A null data writes nothing, and the receiver then keeps its own data as null.
      if (data != null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader( 1, global::ProtoBuf.WireType.String, writer);
        var subw_3 = global::ProtoBuf.ProtoWriter.StartSubItem(data, writer);
        data.Write(writer);
        global::ProtoBuf.ProtoWriter.EndSubItem(subw_3, writer);
      }
    }

  }

}
