/*
 * Login, area-listing and version-check messages in the same protobuf scheme, together with
 * Login_register, which passes a list of message types to a MsgFactory. Each message class sets a
 * fixed _MsgId in its constructor and serializes itself through explicit Read and Write overrides.
 * Write emits fields in ascending number and skips any that hold the default (0, false or
 * string.Empty). Read walks the field headers, assigns known numbers and skips unknown ones. A
 * field that is left out therefore reads back as its default. MsgResponseAreaInfo nests
 * ClientAreaInfo elements, and MsgRequestPublishVersion carries no fields at all.
 */
using System;
using System.Collections.Generic;
namespace game_common.net_msg {
  /// <summary>
  /// Holds only the static Register method; it keeps no state of its own.
  /// </summary>
  public class Login_register {
    /// <summary>
    /// Register uses the factory it is given and calls RegCreator once per type, passing the type
    /// as the generic argument. It creates no factory and returns nothing.
    /// </summary>
    public static void Register(ProtoBuf.Net.MsgFactory factory) {
      // The list includes ClientAreaInfo, which also appears nested as an element of
      // MsgResponseAreaInfo.info, alongside the top-level requests and replies.
      factory.RegCreator<game_common.net_msg.MsgRequestLogin>();
      factory.RegCreator<game_common.net_msg.AreaCacheData>();
      factory.RegCreator<game_common.net_msg.MsgRequestAreaInfo>();
      factory.RegCreator<game_common.net_msg.ClientAreaInfo>();
      factory.RegCreator<game_common.net_msg.MsgResponseAreaInfo>();
      factory.RegCreator<game_common.net_msg.MsgRequestPublishVersion>();
      factory.RegCreator<game_common.net_msg.MsgResponsePublishVersion>();
      factory.RegCreator<game_common.net_msg.AreaInfo>();
      factory.RegCreator<game_common.net_msg.WorldInfo>();
      factory.RegCreator<game_common.net_msg.MsgResponseLogin>();
      factory.RegCreator<game_common.net_msg.MsgRequestChooseArea>();
      factory.RegCreator<game_common.net_msg.MsgResponseChooseArea>();
      factory.RegCreator<game_common.net_msg.MsgRequestCreatePlayer>();
      factory.RegCreator<game_common.net_msg.MsgResponseCreatePlayer>();
      factory.RegCreator<game_common.net_msg.MsgRequestSelectLine>();
      factory.RegCreator<game_common.net_msg.MsgResponseSelectLine>();
      factory.RegCreator<game_common.net_msg.MsgResponseJoinGame>();
      factory.RegCreator<game_common.net_msg.MsgRequestRandomName>();
      factory.RegCreator<game_common.net_msg.MsgResponseRandomName>();
      factory.RegCreator<game_common.net_msg.MsgRequestCheckServer>();
      factory.RegCreator<game_common.net_msg.ServerStateForClient>();
      factory.RegCreator<game_common.net_msg.MsgResponseCheckServer>();
      factory.RegCreator<game_common.net_msg.MsgRecommendedServer>();
      factory.RegCreator<game_common.net_msg.RecentData>();
      factory.RegCreator<game_common.net_msg.MsgChangeServer>();
      factory.RegCreator<game_common.net_msg.MsgPlayerChangeLine>();
      factory.RegCreator<game_common.net_msg.MsgPlayerChangePwd>();
      factory.RegCreator<game_common.net_msg.MsgChangePwdResult>();
    }
  }
  
  /// <summary>
  /// A login request with ten optional fields: eight strings, one bool and one int. Every field
  /// defaults to empty, false or 0, and these defaults are never put on the wire.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgRequestLogin")]
  public class MsgRequestLogin : global::ProtoBuf.Net.Msg {
    public MsgRequestLogin() {
      _MsgId = 2252058586;
    }
    
    [global::System.ComponentModel.DefaultValue("")]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"username", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string username = string.Empty;

    [global::System.ComponentModel.DefaultValue("")]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string uid = string.Empty;

    [global::System.ComponentModel.DefaultValue("")]
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"time", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string time = string.Empty;

    [global::System.ComponentModel.DefaultValue("")]
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"flag", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string flag = string.Empty;

    [global::System.ComponentModel.DefaultValue("")]
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"cm", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string cm = string.Empty;

    [global::System.ComponentModel.DefaultValue("")]
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"site", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string site = string.Empty;

    /// <summary>
    /// isgm is written as a varint only when true. A false value and an absent field both read back
    /// as false.
    /// </summary>
    [global::System.ComponentModel.DefaultValue(default(bool))]
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"isgm", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool isgm;

    [global::System.ComponentModel.DefaultValue("")]
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"stalker", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string stalker = string.Empty;

    /// <summary>
    /// platformtype is a signed int written as a plain varint. A negative value is sign-extended to
    /// 64 bits, so -1 takes ten bytes; zero is omitted entirely.
    /// </summary>
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"platformtype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int platformtype;

    [global::System.ComponentModel.DefaultValue("")]
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"platformname", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string platformname = string.Empty;

    /// <summary>
    /// Fields may arrive in any order. Each case assigns rather than accumulates, so if a field
    /// number appears twice, the later value wins.
    /// </summary>
    public override void Read(global::ProtoBuf.ProtoReader reader) {
      while (reader.ReadFieldHeader() > 0) {
        switch (reader.FieldNumber) {
          case 1: username = reader.ReadString(); break;
          case 2: uid = reader.ReadString(); break;
          case 3: time = reader.ReadString(); break;
          case 4: flag = reader.ReadString(); break;
          case 5: cm = reader.ReadString(); break;
          case 6: site = reader.ReadString(); break;
          case 7: isgm = reader.ReadBoolean(); break;
          case 8: stalker = reader.ReadString(); break;
          case 9: platformtype = reader.ReadInt32(); break;
          case 10: platformname = reader.ReadString(); break;
          default: 
            reader.SkipField();
            break;
        }
      }
    }
    
    /// <summary>
    /// Each string is compared with string.Empty, so empty strings cost no bytes. For example, if
    /// only username is set to "ab", the whole output is 0x0A 0x02 'a' 'b', four bytes.
    /// </summary>
    public override void Write(global::ProtoBuf.ProtoWriter writer) {
      if(username != string.Empty) {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(username, writer);
      }
      if(uid != string.Empty) {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(uid, writer);
      }
      if(time != string.Empty) {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(time, writer);
      }
      if(flag != string.Empty) {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(flag, writer);
      }
      if(cm != string.Empty) {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(cm, writer);
      }
      if(site != string.Empty) {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(site, writer);
      }
      // Bools and ints use wire type Variant, not String, so the reader must see type 0 on fields
      // 7 and 9.
      if(isgm != false) {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteBoolean(isgm, writer);
      }
      if(stalker != string.Empty) {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(stalker, writer);
      }
      // Checking against default(int) means a platformtype of 0 is indistinguishable on the wire
      // from one that was never set.
      if(platformtype != default(int)) {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(platformtype, writer);
      }
      if(platformname != string.Empty) {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(platformname, writer);
      }
    }
  }
  
  /// <summary>
  /// Three unsigned counters or codes per area, each encoded as a varint. For example, areaid 300
  /// is written as header 0x08 followed by 0xAC 0x02.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AreaCacheData")]
  public class AreaCacheData : global::ProtoBuf.Net.Msg {
    public AreaCacheData() {
      _MsgId = 537250712;
    }
    
    /// <summary>
    /// The TwosComplement format on a uint gives a plain varint: values below 128 take one byte,
    /// and values up to uint.MaxValue take five.
    /// </summary>
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"areaid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint areaid;

    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"player_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint player_num;

    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint state;

    /// <summary>
    /// Any of the three fields may be missing, and a missing one stays 0. The code has no separate
    /// marker for absence.
    /// </summary>
    public override void Read(global::ProtoBuf.ProtoReader reader) {
      while (reader.ReadFieldHeader() > 0) {
        switch (reader.FieldNumber) {
          case 1: areaid = reader.ReadUInt32(); break;
          case 2: player_num = reader.ReadUInt32(); break;
          case 3: state = reader.ReadUInt32(); break;
          default: 
            reader.SkipField();
            break;
        }
      }
    }
    
    public override void Write(global::ProtoBuf.ProtoWriter writer) {
      if(areaid != default(uint)) {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteUInt32(areaid, writer);
      }
      if(player_num != default(uint)) {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteUInt32(player_num, writer);
      }
      if(state != default(uint)) {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteUInt32(state, writer);
      }
    }
  }
  
  /// <summary>
  /// A request bounded by start_id and end_id. Neither Read nor Write relates the two values, and
  /// when both are 0 the body is zero bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgRequestAreaInfo")]
  public class MsgRequestAreaInfo : global::ProtoBuf.Net.Msg {
    public MsgRequestAreaInfo() {
      _MsgId = 2524570400;
    }
    
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"start_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint start_id;

    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"end_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint end_id;

    /// <summary>
    /// Unknown field numbers are skipped, so a sender that adds fields beyond 2 can still be read
    /// here.
    /// </summary>
    public override void Read(global::ProtoBuf.ProtoReader reader) {
      while (reader.ReadFieldHeader() > 0) {
        switch (reader.FieldNumber) {
          case 1: start_id = reader.ReadUInt32(); break;
          case 2: end_id = reader.ReadUInt32(); break;
          default: 
            reader.SkipField();
            break;
        }
      }
    }
    
    public override void Write(global::ProtoBuf.ProtoWriter writer) {
      if(start_id != default(uint)) {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteUInt32(start_id, writer);
      }
      if(end_id != default(uint)) {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteUInt32(end_id, writer);
      }
    }
  }
  
  /// <summary>
  /// Describes one area for the client: id, state, display name and connection endpoint. This class
  /// is also used as the element type of MsgResponseAreaInfo.info.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ClientAreaInfo")]
  public class ClientAreaInfo : global::ProtoBuf.Net.Msg {
    public ClientAreaInfo() {
      _MsgId = 4260979468;
    }
    
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"areaid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint areaid;

    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint state;

    [global::System.ComponentModel.DefaultValue("")]
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name = string.Empty;

    [global::System.ComponentModel.DefaultValue("")]
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"ip", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string ip = string.Empty;

    /// <summary>
    /// port is a uint varint. A value such as 8080 encodes as 0x90 0x3F, two bytes after the header
    /// 0x28.
    /// </summary>
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"port", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint port;

    public override void Read(global::ProtoBuf.ProtoReader reader) {
      while (reader.ReadFieldHeader() > 0) {
        switch (reader.FieldNumber) {
          case 1: areaid = reader.ReadUInt32(); break;
          case 2: state = reader.ReadUInt32(); break;
          case 3: name = reader.ReadString(); break;
          case 4: ip = reader.ReadString(); break;
          case 5: port = reader.ReadUInt32(); break;
          default: 
            reader.SkipField();
            break;
        }
      }
    }
    
    /// <summary>
    /// Numbers and strings alternate in field order 1 to 5. Each value is written only when it is
    /// non-default, so an area with only areaid set serializes to a single short field.
    /// </summary>
    public override void Write(global::ProtoBuf.ProtoWriter writer) {
      if(areaid != default(uint)) {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteUInt32(areaid, writer);
      }
      if(state != default(uint)) {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteUInt32(state, writer);
      }
      if(name != string.Empty) {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(name, writer);
      }
      if(ip != string.Empty) {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(ip, writer);
      }
      if(port != default(uint)) {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteUInt32(port, writer);
      }
    }
  }
  
  /// <summary>
  /// A reply listing areas. area_size is a separate field from info, and nothing here keeps it
  /// equal to info.Count; the two travel independently on the wire.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgResponseAreaInfo")]
  public class MsgResponseAreaInfo : global::ProtoBuf.Net.Msg {
    public MsgResponseAreaInfo() {
      _MsgId = 1527626193;
    }
    
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"area_size", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint area_size;

    /// <summary>
    /// info is readonly and filled by appending during Read. Reusing an instance keeps the earlier
    /// entries.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name=@"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public readonly global::System.Collections.Generic.List<ClientAreaInfo> info = new global::System.Collections.Generic.List<ClientAreaInfo>();
  
    public override void Read(global::ProtoBuf.ProtoReader reader) {
      while (reader.ReadFieldHeader() > 0) {
        switch (reader.FieldNumber) {
          case 1: area_size = reader.ReadUInt32(); break;
          case 2:
            // key is 2. Consecutive field-2 headers are consumed in this inner loop, and each
            // ClientAreaInfo is read inside its own sub-item so its Read ends at the element
            // boundary.
            int key = reader.FieldNumber;
            do {
              global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
              game_common.net_msg.ClientAreaInfo value = new game_common.net_msg.ClientAreaInfo();
              value.Read(reader);
              info.Add(value);
              global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
            } while (reader.TryReadFieldHeader(key));
            break;
          default: 
            reader.SkipField();
            break;
        }
      }
    }
    
    /// <summary>
    /// area_size is written before the list. Because Read switches on the field number, the order
    /// does not matter when reading back.
    /// </summary>
    public override void Write(global::ProtoBuf.ProtoWriter writer) {
      if(area_size != default(uint)) {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteUInt32(area_size, writer);
      }
      // Each ClientAreaInfo gets its own field-2 header with wire type String and a length prefix
      // built by StartSubItem and EndSubItem.
      if(this.info != null) {
        foreach(var item in info) {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
          var token = global::ProtoBuf.ProtoWriter.StartSubItem(item, writer);
          item.Write(writer);
          global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
      }
    }
  }
  
  /// <summary>
  /// A message with no fields: Write emits nothing, so its serialized body is zero bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgRequestPublishVersion")]
  public class MsgRequestPublishVersion : global::ProtoBuf.Net.Msg {
    public MsgRequestPublishVersion() {
      _MsgId = 2551902445;
    }
    
    /// <summary>
    /// With no fields to fill, Read consumes no input from the reader.
    /// </summary>
    public override void Read(global::ProtoBuf.ProtoReader reader) {
    }
    
    public override void Write(global::ProtoBuf.ProtoWriter writer) {
    }
  }
  
  /// <summary>
  /// A version reply with five uint fields and one string, note, all optional and all omitted at
  /// their defaults.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgResponsePublishVersion")]
  public class MsgResponsePublishVersion : global::ProtoBuf.Net.Msg {
    public MsgResponsePublishVersion() {
      _MsgId = 1230888931;
    }
    
    /// <summary>
    /// cur_version and compatible_version are independent varints; the code does not compare them
    /// or require any ordering.
    /// </summary>
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"cur_version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint cur_version;

    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"compatible_version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint compatible_version;

    [global::System.ComponentModel.DefaultValue("")]
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"note", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string note = string.Empty;

    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"area_size", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint area_size;

    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"note_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint note_id;

    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"res_version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint res_version;

    /// <summary>
    /// Each case reads the type that Write used for that number: ReadUInt32 for the varints and
    /// ReadString for note at field 3.
    /// </summary>
    public override void Read(global::ProtoBuf.ProtoReader reader) {
      while (reader.ReadFieldHeader() > 0) {
        switch (reader.FieldNumber) {
          case 1: cur_version = reader.ReadUInt32(); break;
          case 2: compatible_version = reader.ReadUInt32(); break;
          case 3: note = reader.ReadString(); break;
          case 4: area_size = reader.ReadUInt32(); break;
          case 5: note_id = reader.ReadUInt32(); break;
          case 6: res_version = reader.ReadUInt32(); break;
          default: 
            reader.SkipField();
            break;
        }
      }
    }
    
    /// <summary>
    /// Six checks in field order. A reply with every value at default serializes to zero bytes, the
    /// same as MsgRequestPublishVersion.
    /// </summary>
    public override void Write(global::ProtoBuf.ProtoWriter writer) {
      if(cur_version != default(uint)) {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteUInt32(cur_version, writer);
      }
      if(compatible_version != default(uint)) {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteUInt32(compatible_version, writer);
      }
      if(note != string.Empty) {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(note, writer);
      }
      if(area_size != default(uint)) {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteUInt32(area_size, writer);
      }
      if(note_id != default(uint)) {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteUInt32(note_id, writer);
      }
      if(res_version != default(uint)) {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteUInt32(res_version, writer);
      }
    }
  }
  
  /// <summary>
  /// An area id paired with a player id and name, encoded as two varints and one string.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AreaInfo")]
  public class AreaInfo : global::ProtoBuf.Net.Msg {
    public AreaInfo() {
      _MsgId = 2721810284;
    }
    
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"areaid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint areaid;

    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"playerid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint playerid;

    [global::System.ComponentModel.DefaultValue("")]
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"playername", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string playername = string.Empty;

    /// <summary>
    /// Reading into an existing instance overwrites only the fields that are present, so values
    /// from before the read survive for any missing field.
    /// </summary>
    public override void Read(global::ProtoBuf.ProtoReader reader) {
      while (reader.ReadFieldHeader() > 0) {
        switch (reader.FieldNumber) {
          case 1: areaid = reader.ReadUInt32(); break;
          case 2: playerid = reader.ReadUInt32(); break;
          case 3: playername = reader.ReadString(); break;
          default: 
            reader.SkipField();
            break;
        }
      }
    }
    
    /// <summary>
    /// A playername of string.Empty is left out, so a player with an empty name and one with no
    /// name look the same to the reader.
    /// </summary>
    public override void Write(global::ProtoBuf.ProtoWriter writer) {
      if(areaid != default(uint)) {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteUInt32(areaid, writer);
      }
      if(playerid != default(uint)) {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteUInt32(playerid, writer);
      }
      if(playername != string.Empty) {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(playername, writer);
      }
    }
  }
}
