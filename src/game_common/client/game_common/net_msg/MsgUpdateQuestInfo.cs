/*
 * Carries a list of QuestData records plus an unsigned time. The list is coded as repeated
 * length-delimited protobuf field 1, and each record's contents go to QuestData's own Read and
 * Write. Read appends to the readonly list without clearing it.
 */
namespace game_common.net_msg
{

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgUpdateQuestInfo")]
  public class MsgUpdateQuestInfo : global::ProtoBuf.Net.Msg
  {
    public MsgUpdateQuestInfo() => _MsgId = 444618378U;

    [global::ProtoBuf.ProtoMember(1, Name=@"questdata", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public readonly global::System.Collections.Generic.List<global::game_common.net_msg.QuestData> questdata = new global::System.Collections.Generic.List<global::game_common.net_msg.QuestData>();

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint time = default(uint);
    public override void Read(global::ProtoBuf.ProtoReader reader)
    {
      int num;
      while ((num = reader.ReadFieldHeader()) > 0)
        switch (num)
        {
          case 1:
            {
              // Holds the field number so the loop keeps consuming consecutive field-1 headers. A
              // field 1 arriving after field 2 re-enters this case and keeps appending.
              var length1 = reader.FieldNumber;
              do
              {
                var subs_2 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                // A fresh QuestData is built for every element, so entries never share an
                // instance.
                QuestData obj_2 = new QuestData();
                obj_2.Read(reader);
                questdata.Add(obj_2);
                global::ProtoBuf.ProtoReader.EndSubItem(subs_2, reader);
              }
              while (reader.TryReadFieldHeader(length1));
              break;
            }
          case 2:
            {
              time = reader.ReadUInt32();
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
      if(questdata != null)
      {
        // Each record is written under its own field-1 header as a sub-item. An empty list writes
        // nothing and reads back as an empty list.
        foreach(var obj_2 in questdata)
        {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader( 1, global::ProtoBuf.WireType.String, writer);
          var subw_3 = global::ProtoBuf.ProtoWriter.StartSubItem(obj_2, writer);
          obj_2.Write(writer);
          global::ProtoBuf.ProtoWriter.EndSubItem(subw_3, writer);
        }
      }
      if(time != default(uint))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader( 2, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteUInt32(time, writer);
      }
    }

  }

}
