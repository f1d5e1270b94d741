/*
 * Guild messages for requesting and returning guild summaries, encoded as protobuf. Each class
 * derives from ProtoBuf.Net.Msg and sets a fixed id in the inherited _MsgId field in its
 * constructor. Serialization is done by explicit Read and Write overrides, not by reflection over
 * the attributes. Write emits only fields that differ from their defaults, and Read loops over the
 * field headers it finds. Any field missing from the wire therefore keeps its initializer value.
 * Lists of GuildSummary are written as one length-delimited entry per element under a shared field
 * number, and GuildSummary's own Read and Write handle each nested body.
 */
using System;
using System.Collections.Generic;
namespace game_common.net_msg {
  /// <summary>
  /// A reply that carries a list of guild summaries and an optional failure text; the code does not
  /// tie the two together, so either, both or neither may be present.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgResponseGuildTopList")]
  public class MsgResponseGuildTopList : global::ProtoBuf.Net.Msg {
    public MsgResponseGuildTopList() {
      _MsgId = 2132857294;
    }
    
    /// <summary>
    /// The list is readonly and starts empty, so Read appends to it rather than replacing it;
    /// reading two messages into one instance leaves the entries of both.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public readonly global::System.Collections.Generic.List<GuildSummary> list = new global::System.Collections.Generic.List<GuildSummary>();
  
    [global::System.ComponentModel.DefaultValue("")]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"fail_reason", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string fail_reason = string.Empty;

    /// <summary>
    /// The loop runs until ReadFieldHeader returns 0, which marks the end of this message or of the
    /// enclosing sub-item. Field numbers the switch does not know go to SkipField, so extra fields
    /// from a newer sender are passed over rather than breaking the read.
    /// </summary>
    public override void Read(global::ProtoBuf.ProtoReader reader) {
      while (reader.ReadFieldHeader() > 0) {
        switch (reader.FieldNumber) {
          case 1:
            // key is 1 here. TryReadFieldHeader advances only when the next header has that same
            // number, so consecutive list entries are taken in one pass and any other header is
            // left for the outer loop. With wire order 1, 1, 2 this yields two summaries and then
            // fail_reason.
            int key = reader.FieldNumber;
            do {
              // StartSubItem confines the reader to this element's length prefix, so value.Read
              // stops at the element's end. EndSubItem must be paired with it before the next
              // element is started.
              global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
              game_common.net_msg.GuildSummary value = new game_common.net_msg.GuildSummary();
              value.Read(reader);
              list.Add(value);
              global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
            } while (reader.TryReadFieldHeader(key));
            break;
          case 2: fail_reason = reader.ReadString(); break;
          default: 
            reader.SkipField();
            break;
        }
      }
    }
    
    public override void Write(global::ProtoBuf.ProtoWriter writer) {
      // Each element gets its own header with wire type String (length-delimited) instead of one
      // packed block; for field 1 that header byte is (1<<3)|2 = 0x0A. An empty list writes
      // nothing.
      if(this.list != null) {
        foreach(var item in list) {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
          var token = global::ProtoBuf.ProtoWriter.StartSubItem(item, writer);
          item.Write(writer);
          global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
      }
      // An empty string is the default and is left off the wire; the reader then keeps
      // string.Empty, so the value survives a round trip.
      if(fail_reason != string.Empty) {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(fail_reason, writer);
      }
    }
  }
  
  /// <summary>
  /// A request that names one guild by a single string; an empty name gives a message with a
  /// zero-byte body.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgRequestGuildSummary")]
  public class MsgRequestGuildSummary : global::ProtoBuf.Net.Msg {
    public MsgRequestGuildSummary() {
      _MsgId = 16421322;
    }
    
    [global::System.ComponentModel.DefaultValue("")]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name = string.Empty;

    public override void Read(global::ProtoBuf.ProtoReader reader) {
      while (reader.ReadFieldHeader() > 0) {
        switch (reader.FieldNumber) {
          case 1: name = reader.ReadString(); break;
          default: 
            reader.SkipField();
            break;
        }
      }
    }
    
    public override void Write(global::ProtoBuf.ProtoWriter writer) {
      if(name != string.Empty) {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(name, writer);
      }
    }
  }
  
  /// <summary>
  /// data starts null and is written only when set. A receiver can therefore tell an absent
  /// summary, which stays null after Read, from a present but empty one.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgResponseGuildSummary")]
  public class MsgResponseGuildSummary : global::ProtoBuf.Net.Msg {
    public MsgResponseGuildSummary() {
      _MsgId = 4052568465;
    }
    
    [global::System.ComponentModel.DefaultValue(null)]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public GuildSummary data;

    [global::System.ComponentModel.DefaultValue("")]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"fail_reason", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string fail_reason = string.Empty;

    public override void Read(global::ProtoBuf.ProtoReader reader) {
      while (reader.ReadFieldHeader() > 0) {
        switch (reader.FieldNumber) {
          // If data already exists, a second field-1 entry is read into the same object and merges
          // into it. This matches protobuf's rule for an embedded message that appears more than
          // once.
          case 1:
            var subBuilder0 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
            if (data == null) {
              data = new GuildSummary();
            }
            data.Read(reader);

            global::ProtoBuf.ProtoReader.EndSubItem(subBuilder0, reader);
            break;
          case 2: fail_reason = reader.ReadString(); break;
          default: 
            reader.SkipField();
            break;
        }
      }
    }
    
    /// <summary>
    /// The nested summary is framed by StartSubItem and EndSubItem so its length prefix covers
    /// exactly what data.Write produced.
    /// </summary>
    public override void Write(global::ProtoBuf.ProtoWriter writer) {
      if(data != null) {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
        var token = global::ProtoBuf.ProtoWriter.StartSubItem(data, writer);
          data.Write(writer);

        global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
      }
      if(fail_reason != string.Empty) {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(fail_reason, writer);
      }
    }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgRequestRecommandGuild")]
  public class MsgRequestRecommandGuild : global::ProtoBuf.Net.Msg {
    public MsgRequestRecommandGuild() {
      _MsgId = 1779462177;
    }
    
    [global::System.ComponentModel.DefaultValue("")]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name = string.Empty;

    public override void Read(global::ProtoBuf.ProtoReader reader) {
      while (reader.ReadFieldHeader() > 0) {
        switch (reader.FieldNumber) {
          case 1: name = reader.ReadString(); break;
          default: 
            reader.SkipField();
            break;
        }
      }
    }
    
    public override void Write(global::ProtoBuf.ProtoWriter writer) {
      if(name != string.Empty) {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(name, writer);
      }
    }
  }
  
  /// <summary>
  /// Field 1 is not used in this reply. An incoming field 1 falls through to SkipField, while
  /// fail_reason and guilds use numbers 2 and 3.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgResponseRecommandGuild")]
  public class MsgResponseRecommandGuild : global::ProtoBuf.Net.Msg {
    public MsgResponseRecommandGuild() {
      _MsgId = 3143065391;
    }
    
    [global::System.ComponentModel.DefaultValue("")]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"fail_reason", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string fail_reason = string.Empty;

    /// <summary>
    /// Like list in MsgResponseGuildTopList, guilds is readonly and filled by appending, so a
    /// reused instance keeps earlier entries.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, Name=@"guilds", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public readonly global::System.Collections.Generic.List<GuildSummary> guilds = new global::System.Collections.Generic.List<GuildSummary>();
  
    public override void Read(global::ProtoBuf.ProtoReader reader) {
      while (reader.ReadFieldHeader() > 0) {
        switch (reader.FieldNumber) {
          case 2: fail_reason = reader.ReadString(); break;
          // This uses the same repeated-entry loop as the top-list reply, keyed on field 3.
          case 3:
            int key = reader.FieldNumber;
            do {
              global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
              game_common.net_msg.GuildSummary value = new game_common.net_msg.GuildSummary();
              value.Read(reader);
              guilds.Add(value);
              global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
            } while (reader.TryReadFieldHeader(key));
            break;
          default: 
            reader.SkipField();
            break;
        }
      }
    }
    
    public override void Write(global::ProtoBuf.ProtoWriter writer) {
      if(fail_reason != string.Empty) {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(fail_reason, writer);
      }
      if(this.guilds != null) {
        foreach(var item in guilds) {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
          var token = global::ProtoBuf.ProtoWriter.StartSubItem(item, writer);
          item.Write(writer);
          global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
      }
    }
  }
}
