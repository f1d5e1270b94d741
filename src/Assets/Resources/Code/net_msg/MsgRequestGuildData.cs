/*
 * Request carrying a single string, name, as length-delimited field 1; Read takes it from the
 * stream and Write sends it only when it is not empty.
 */
using System;
using ProtoBuf;

namespace game_common.net_msg
{
  [Serializable, ProtoContract(Name=@"MsgRequestGuildData")]
  public class MsgRequestGuildData : ProtoBuf.Net.Msg
  {
    public MsgRequestGuildData()
	{
		_MsgId = 2332661665;
	}
	
    [ProtoMember(1, IsRequired = false, Name=@"name", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue("")]
    public string name = "";
  
    public override void Read(ProtoBuf.ProtoReader reader)
    {
      while (reader.ReadFieldHeader() > 0)
      switch (reader.FieldNumber)
      {
        case 1:
            name = reader.ReadString();
        break;
        default:
          reader.SkipField();
        break;
      }
    }
  
    public override void Write(ProtoBuf.ProtoWriter writer)
    {
    // An empty name is not written, so the receiver cannot tell it from a missing one and keeps
    // its "" default.
    if (name != "")
      {
        ProtoWriter.WriteFieldHeader(1, WireType.String,writer);
  ProtoWriter.WriteString(name,writer);
    }
    }
  }
  
}
