/*
 * Defines wire messages for ranked lists and player summaries. Each class subclasses
 * ProtoBuf.Net.Msg, stamps a fixed message id in its constructor, and serializes itself through
 * hand-written Read and Write overrides that mirror its ProtoMember attributes. Request types
 * carry a player id, a list name or a count. Response types carry a single nested object or a
 * repeated list of nested entries, plus an optional failure text. Nested entries are
 * length-delimited sub-messages, so an outer Read or Write calls the inner one between a
 * StartSubItem and EndSubItem pair. Every Write omits fields at their default, and every Read
 * skips field numbers it has no case for.
 */
using System;
using ProtoBuf;
using ProtoBuf.Net;
using System.Collections.Generic;
using System.ComponentModel;

namespace game_common.net_msg {

// proto_name: MsgResponseTopList
// registed msg: 0x98132A7F
[global::System.Serializable]
[global::ProtoBuf.ProtoContract(Name = "MsgResponseTopList")]
public class MsgResponseTopList : ProtoBuf.Net.Msg
{
    /// <summary>
    /// The constructor writes this type's fixed id into the inherited _MsgId, so an instance
    /// carries its id from creation without any further setup call.
    /// </summary>
    public MsgResponseTopList() { _MsgId = 0x98132A7F; }

    /// <summary>
    /// Repeated field 1 is readonly, so Read can only append to the existing list. Decoding into a
    /// reused instance keeps the earlier entries and adds the new ones after them.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name = "list",DataFormat = global::ProtoBuf.DataFormat.Default)]
    public readonly global::System.Collections.Generic.List<game_common.net_msg.TopListData> list = new global::System.Collections.Generic.List<game_common.net_msg.TopListData>();
  
    /// <summary>
    /// An empty string means no failure text. Write leaves the field out in that case, so the
    /// receiver sees the default "" whether the sender cleared it or never set it.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "fail_reason",DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string fail_reason = "";

    /// <summary>
    /// Reads field headers until ReadFieldHeader returns 0, which happens at the end of the input
    /// or of the enclosing sub-message, and dispatches on each field number.
    /// </summary>
    public override void Read(ProtoBuf.ProtoReader reader)
    {
        int field;
        while((field = reader.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                case 1:
                {
                    // Keeps the current field number so the do/while can take consecutive entries
                    // of the same repeated field without going back through the switch. A later,
                    // non-adjacent occurrence of field 1 comes back to this case and keeps
                    // appending.
                    int expectedField = reader.FieldNumber;
                    do{
                        // StartSubItem reads the entry's length prefix and confines the reader to
                        // it, so the nested Read's own header loop stops at the entry's end.
                        // EndSubItem must get this same token to restore the outer limit.
                        ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                        game_common.net_msg.TopListData obj = new game_common.net_msg.TopListData();
                        obj.Read(reader);
                        list.Add(obj);
                        ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    }while (reader.TryReadFieldHeader(expectedField));

                    break;
                }

                case 2:
                {
                    fail_reason= reader.ReadString();
                    break;
                }

                // An unknown field number is skipped according to its wire type, so input that
                // carries extra fields still decodes the known ones.
                default:
                    reader.SkipField();
                    break;
            }
        }
    }

    /// <summary>
    /// Emits each list entry as its own field-1 record with wire type String (length-delimited),
    /// then the failure text. Entries go out in list order, and Read appends them back in that same
    /// order.
    /// </summary>
    public override void Write(ProtoBuf.ProtoWriter writer)
    {
        if(list != null)
        {
            foreach(game_common.net_msg.TopListData instance in list)
            {
                ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                SubItemToken token = ProtoWriter.StartSubItem(instance, writer);
                instance.Write(writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }

        // An empty fail_reason produces no bytes at all, which the reader cannot tell apart from a
        // field that was never set.
        if(fail_reason != "")
        {
            ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
            ProtoWriter.WriteString(fail_reason, writer);
        }
    }
}

// proto_name: MsgRequestTopSummary
// registed msg: 0xA7A6B2B9
[global::System.Serializable]
[global::ProtoBuf.ProtoContract(Name = "MsgRequestTopSummary")]
public class MsgRequestTopSummary : ProtoBuf.Net.Msg
{
    /// <summary>
    /// Request that carries only a player id.
    /// </summary>
    public MsgRequestTopSummary() { _MsgId = 0xA7A6B2B9; }

    /// <summary>
    /// DataFormat.TwosComplement on a uint means a plain varint. This matches the Variant wire type
    /// that Write uses and the ReadUInt32 on the read side.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "playerid",DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(0L)]
    public uint playerid = 0u;

    /// <summary>
    /// Only field 1 has a case. If it appears more than once, each read overwrites playerid, so the
    /// last value on the wire wins.
    /// </summary>
    public override void Read(ProtoBuf.ProtoReader reader)
    {
        int field;
        while((field = reader.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                case 1:
                {
                    playerid = reader.ReadUInt32();
                    break;
                }

                default:
                    reader.SkipField();
                    break;
            }
        }
    }

    public override void Write(ProtoBuf.ProtoWriter writer)
    {
        // A playerid of 0 counts as unset and is not sent. For example, 300 goes out as header
        // byte 0x08 (field 1, wire type 0) followed by varint bytes 0xAC 0x02.
        if(playerid != 0u)
        {
            ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
            ProtoWriter.WriteUInt32(playerid, writer);
        }
    }
}

// proto_name: MsgResponseTopSummary
// registed msg: 0x21BF17DB
[global::System.Serializable]
[global::ProtoBuf.ProtoContract(Name = "MsgResponseTopSummary")]
public class MsgResponseTopSummary : ProtoBuf.Net.Msg
{
    public MsgResponseTopSummary() { _MsgId = 0x21BF17DB; }

    /// <summary>
    /// Optional nested object. Null means absent, and Write only emits field 1 when it is non-null.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "data",DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public game_common.net_msg.PlayerSummary data = null;
  
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "fail_reason",DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string fail_reason = "";

    public override void Read(ProtoBuf.ProtoReader reader)
    {
        int field;
        while((field = reader.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                case 1:
                {
                    // The sub-item is opened before data is created, so the nested Read sees only
                    // the bytes belonging to this field.
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    // The object is created on the first occurrence of field 1. Any later
                    // occurrence is read into the same object rather than into a new one.
                    if(data == null)
                        data = new game_common.net_msg.PlayerSummary();
                    data.Read(reader);
                    ProtoReader.EndSubItem(token, reader);
                    break;
                }

                case 2:
                {
                    fail_reason= reader.ReadString();
                    break;
                }

                default:
                    reader.SkipField();
                    break;
            }
        }
    }

    /// <summary>
    /// Writes the nested summary first and then the failure text, so a response can carry both at
    /// once.
    /// </summary>
    public override void Write(ProtoBuf.ProtoWriter writer)
    {
        if(data != null)
        {
            // Wire type String marks the nested summary as length-delimited. The token from
            // StartSubItem must be passed to EndSubItem to close that payload.
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(data, writer);
            data.Write(writer);
            ProtoWriter.EndSubItem(token, writer);
        }

        if(fail_reason != "")
        {
            ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
            ProtoWriter.WriteString(fail_reason, writer);
        }
    }
}

// proto_name: CommonListSummary
// registed msg: 0x2246C9FD
[global::System.Serializable]
[global::ProtoBuf.ProtoContract(Name = "CommonListSummary")]
public class CommonListSummary : ProtoBuf.Net.Msg
{
    /// <summary>
    /// Derives from Msg with its own id, yet appears here as a nested entry inside CommonListData,
    /// MsgResponseCommonList and MsgResponseCommonListSummary. In those places its bytes are framed
    /// by the outer type's sub-item tokens.
    /// </summary>
    public CommonListSummary() { _MsgId = 0x2246C9FD; }

    /// <summary>
    /// Fields 1 to 4 are the fixed columns of an entry. Each numeric one is an unsigned varint that
    /// is dropped from the wire when 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "playerid",DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(0L)]
    public uint playerid = 0u;
  
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "name",DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string name = "";
  
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = "score",DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(0L)]
    public uint score = 0u;
  
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = "rank",DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(0L)]
    public uint rank = 0u;

    /// <summary>
    /// The numeric slots use field numbers 11 to 13, which leaves a gap after 4. Numbers up to 15
    /// still fit a one-byte header: field 13 with wire type 0 is (13 &lt;&lt; 3) | 0 = 104.
    /// </summary>
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = "int1",DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(0L)]
    public uint int1 = 0u;
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name = "int2",DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(0L)]
    public uint int2 = 0u;
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name = "int3",DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(0L)]
    public uint int3 = 0u;

  
    /// <summary>
    /// The string slots at 21 to 23 need two-byte headers: field 21 with wire type 2 is (21
    /// &lt;&lt; 3) | 2 = 170, written as the varint bytes 0xAA 0x01.
    /// </summary>
    [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name = "str1",DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string str1 = "";
    [global::ProtoBuf.ProtoMember(22, IsRequired = false, Name = "str2",DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string str2 = "";
    [global::ProtoBuf.ProtoMember(23, IsRequired = false, Name = "str3",DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string str3 = "";

    /// <summary>
    /// Each known field number maps to one assignment. These cases must stay in step with the
    /// ProtoMember numbers and with Write, because a number that Write emits but Read lacks ends up
    /// in SkipField and is lost.
    /// </summary>
    public override void Read(ProtoBuf.ProtoReader reader)
    {
        int field;
        while((field = reader.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                case 1:
                {
                    playerid = reader.ReadUInt32();
                    break;
                }

                case 2:
                {
                    name = reader.ReadString();
                    break;
                }

                case 3:
                {
                    score = reader.ReadUInt32();
                    break;
                }

                case 4:
                {
                    rank = reader.ReadUInt32();
                    break;
                }
                case 11:
                {
                    int1= reader.ReadUInt32();
                    break;
                }
                case 12:
                {
                    int2= reader.ReadUInt32();
                    break;
                }
                case 13:
                {
                    int3= reader.ReadUInt32();
                    break;
                }
                case 21:
                {
                    str1= reader.ReadString();
                    break;
                }
                case 22:
                {
                    str2= reader.ReadString();
                    break;
                }
                case 23:
                {
                    str3= reader.ReadString();
                    break;
                }
                default:
                    reader.SkipField();
                    break;
            }
        }
    }

    /// <summary>
    /// Fields are written in ascending number order, and each is skipped when it holds 0 or "". An
    /// entry with only rank = 5 set encodes to just the two bytes 0x20 0x05.
    /// </summary>
    public override void Write(ProtoBuf.ProtoWriter writer)
    {
        if(playerid != 0u)
        {
            ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
            ProtoWriter.WriteUInt32(playerid, writer);
        }

        if(name != "")
        {
            ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
            ProtoWriter.WriteString(name, writer);
        }

        if(score != 0u)
        {
            ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
            ProtoWriter.WriteUInt32(score, writer);
        }

        if(rank != 0u)
        {
            ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
            ProtoWriter.WriteUInt32(rank, writer);
        }

        if(int1 != 0u)
        {
            ProtoWriter.WriteFieldHeader(11, ProtoBuf.WireType.Variant, writer);
            ProtoWriter.WriteUInt32(int1, writer);
        }

        if(int2 != 0u)
        {
            ProtoWriter.WriteFieldHeader(12, ProtoBuf.WireType.Variant, writer);
            ProtoWriter.WriteUInt32(int2, writer);
        }

        if(int3 != 0u)
        {
            ProtoWriter.WriteFieldHeader(13, ProtoBuf.WireType.Variant, writer);
            ProtoWriter.WriteUInt32(int3, writer);
        }

        // The strings are compared against "" only, the same empty-means-absent rule as for every
        // string field in this file.
        if(str1 != "")
        {
            ProtoWriter.WriteFieldHeader(21, ProtoBuf.WireType.String, writer);
            ProtoWriter.WriteString(str1, writer);
        }

        if(str2 != "")
        {
            ProtoWriter.WriteFieldHeader(22, ProtoBuf.WireType.String, writer);
            ProtoWriter.WriteString(str2, writer);
        }

        if(str3 != "")
        {
            ProtoWriter.WriteFieldHeader(23, ProtoBuf.WireType.String, writer);
            ProtoWriter.WriteString(str3, writer);
        }
    }
}

// proto_name: CommonListData
// registed msg: 0xCAF3908C
[global::System.Serializable]
[global::ProtoBuf.ProtoContract(Name = "CommonListData")]
public class CommonListData : ProtoBuf.Net.Msg
{
    /// <summary>
    /// Bundles three independent repeated lists of nested entries. Each list has its own field
    /// number and is read and written separately.
    /// </summary>
    public CommonListData() { _MsgId = 0xCAF3908C; }

    /// <summary>
    /// All three lists are readonly and created with the instance, so Write never finds them null
    /// here and Read only ever appends to them.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name = "top_list",DataFormat = global::ProtoBuf.DataFormat.Default)]
    public readonly global::System.Collections.Generic.List<game_common.net_msg.CommonListSummary> top_list = new global::System.Collections.Generic.List<game_common.net_msg.CommonListSummary>();
  
    [global::ProtoBuf.ProtoMember(2, Name = "range_data",DataFormat = global::ProtoBuf.DataFormat.Default)]
    public readonly global::System.Collections.Generic.List<game_common.net_msg.RangeNumber> range_data = new global::System.Collections.Generic.List<game_common.net_msg.RangeNumber>();
  
    [global::ProtoBuf.ProtoMember(3, Name = "top_data",DataFormat = global::ProtoBuf.DataFormat.Default)]
    public readonly global::System.Collections.Generic.List<game_common.net_msg.PlayerSummary> top_data = new global::System.Collections.Generic.List<game_common.net_msg.PlayerSummary>();

    /// <summary>
    /// The three cases run the same consecutive-entry loop and differ only in the element type they
    /// build and the list they append to. Entries of different fields may interleave on the wire,
    /// and each still lands in its own list.
    /// </summary>
    public override void Read(ProtoBuf.ProtoReader reader)
    {
        int field;
        while((field = reader.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                case 1:
                {
                    int expectedField = reader.FieldNumber;
                    do{
                        ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                        game_common.net_msg.CommonListSummary obj = new game_common.net_msg.CommonListSummary();
                        obj.Read(reader);
                        top_list.Add(obj);
                        ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    }while (reader.TryReadFieldHeader(expectedField));

                    break;
                }

                case 2:
                {
                    int expectedField = reader.FieldNumber;
                    do{
                        ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                        game_common.net_msg.RangeNumber obj = new game_common.net_msg.RangeNumber();
                        obj.Read(reader);
                        range_data.Add(obj);
                        ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    }while (reader.TryReadFieldHeader(expectedField));

                    break;
                }

                case 3:
                {
                    int expectedField = reader.FieldNumber;
                    do{
                        ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                        game_common.net_msg.PlayerSummary obj = new game_common.net_msg.PlayerSummary();
                        obj.Read(reader);
                        top_data.Add(obj);
                        ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    }while (reader.TryReadFieldHeader(expectedField));

                    break;
                }

                default:
                    reader.SkipField();
                    break;
            }
        }
    }

    /// <summary>
    /// Writes all of top_list, then all of range_data, then all of top_data. An empty list writes
    /// nothing for its field, so the reader sees an empty list and an unfilled one the same way.
    /// </summary>
    public override void Write(ProtoBuf.ProtoWriter writer)
    {
        if(top_list != null)
        {
            foreach(game_common.net_msg.CommonListSummary instance in top_list)
            {
                ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                SubItemToken token = ProtoWriter.StartSubItem(instance, writer);
                instance.Write(writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }

        if(range_data != null)
        {
            foreach(game_common.net_msg.RangeNumber instance in range_data)
            {
                ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
                SubItemToken token = ProtoWriter.StartSubItem(instance, writer);
                instance.Write(writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }

        if(top_data != null)
        {
            foreach(game_common.net_msg.PlayerSummary instance in top_data)
            {
                ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
                SubItemToken token = ProtoWriter.StartSubItem(instance, writer);
                instance.Write(writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
    }
}

// proto_name: MsgRequestCommonList
// registed msg: 0xE9EC5DEF
[global::System.Serializable]
[global::ProtoBuf.ProtoContract(Name = "MsgRequestCommonList")]
public class MsgRequestCommonList : ProtoBuf.Net.Msg
{
    /// <summary>
    /// Asks for a list by name, with an optional count. Both fields are dropped from the wire at
    /// their defaults.
    /// </summary>
    public MsgRequestCommonList() { _MsgId = 0xE9EC5DEF; }

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "common_list_name",DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string common_list_name = "";
  
    /// <summary>
    /// A list_count of 0 is not sent, so the receiver reads 0 whether the sender set it explicitly
    /// or left it alone.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "list_count",DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(0L)]
    public uint list_count = 0u;

    public override void Read(ProtoBuf.ProtoReader reader)
    {
        int field;
        while((field = reader.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                case 1:
                {
                    common_list_name= reader.ReadString();
                    break;
                }

                case 2:
                {
                    list_count = reader.ReadUInt32();
                    break;
                }

                default:
                    reader.SkipField();
                    break;
            }
        }
    }

    public override void Write(ProtoBuf.ProtoWriter writer)
    {
        if(common_list_name != "")
        {
            ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
            ProtoWriter.WriteString(common_list_name, writer);
        }

        if(list_count != 0u)
        {
            ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
            ProtoWriter.WriteUInt32(list_count, writer);
        }
    }
}

// proto_name: MsgResponseCommonList
// registed msg: 0x6FF5F88D
[global::System.Serializable]
[global::ProtoBuf.ProtoContract(Name = "MsgResponseCommonList")]
public class MsgResponseCommonList : ProtoBuf.Net.Msg
{
    /// <summary>
    /// Returns the entries of a named list together with the name and any failure text, so a reply
    /// can be matched to its list by common_list_name.
    /// </summary>
    public MsgResponseCommonList() { _MsgId = 0x6FF5F88D; }

    [global::ProtoBuf.ProtoMember(1, Name = "list",DataFormat = global::ProtoBuf.DataFormat.Default)]
    public readonly global::System.Collections.Generic.List<game_common.net_msg.CommonListSummary> list = new global::System.Collections.Generic.List<game_common.net_msg.CommonListSummary>();
  
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "fail_reason",DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string fail_reason = "";
  
    /// <summary>
    /// The list name sits at field 3, after the entries and the failure text. Write follows that
    /// field order, but Read accepts the fields in any order.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = "common_list_name",DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string common_list_name = "";

    /// <summary>
    /// A reply can mix entries and a failure text. Read fills both from whatever fields arrive and
    /// does not treat one as excluding the other.
    /// </summary>
    public override void Read(ProtoBuf.ProtoReader reader)
    {
        int field;
        while((field = reader.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                case 1:
                {
                    int expectedField = reader.FieldNumber;
                    do{
                        ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                        game_common.net_msg.CommonListSummary obj = new game_common.net_msg.CommonListSummary();
                        obj.Read(reader);
                        list.Add(obj);
                        ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    }while (reader.TryReadFieldHeader(expectedField));

                    break;
                }

                case 2:
                {
                    fail_reason= reader.ReadString();
                    break;
                }

                case 3:
                {
                    common_list_name= reader.ReadString();
                    break;
                }

                default:
                    reader.SkipField();
                    break;
            }
        }
    }

    /// <summary>
    /// Each entry is its own field-1 record. A list of three entries therefore produces three
    /// length-delimited records before the optional strings.
    /// </summary>
    public override void Write(ProtoBuf.ProtoWriter writer)
    {
        if(list != null)
        {
            foreach(game_common.net_msg.CommonListSummary instance in list)
            {
                ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                SubItemToken token = ProtoWriter.StartSubItem(instance, writer);
                instance.Write(writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }

        if(fail_reason != "")
        {
            ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
            ProtoWriter.WriteString(fail_reason, writer);
        }

        if(common_list_name != "")
        {
            ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
            ProtoWriter.WriteString(common_list_name, writer);
        }
    }
}

// proto_name: MsgRequestCommonListSummary
// registed msg: 0x023EB644
[global::System.Serializable]
[global::ProtoBuf.ProtoContract(Name = "MsgRequestCommonListSummary")]
public class MsgRequestCommonListSummary : ProtoBuf.Net.Msg
{
    /// <summary>
    /// Pairs a playerid with a common_list_name to name one player's entry in one list. Both fields
    /// are optional and are left out at 0 or "".
    /// </summary>
    public MsgRequestCommonListSummary() { _MsgId = 0x023EB644; }

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "playerid",DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(0L)]
    public uint playerid = 0u;
  
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "common_list_name",DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string common_list_name = "";

    public override void Read(ProtoBuf.ProtoReader reader)
    {
        int field;
        while((field = reader.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                case 1:
                {
                    playerid = reader.ReadUInt32();
                    break;
                }

                case 2:
                {
                    common_list_name= reader.ReadString();
                    break;
                }

                default:
                    reader.SkipField();
                    break;
            }
        }
    }

    /// <summary>
    /// Writes playerid before common_list_name, following their field numbers. Neither field
    /// depends on the other.
    /// </summary>
    public override void Write(ProtoBuf.ProtoWriter writer)
    {
        if(playerid != 0u)
        {
            ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
            ProtoWriter.WriteUInt32(playerid, writer);
        }

        if(common_list_name != "")
        {
            ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
            ProtoWriter.WriteString(common_list_name, writer);
        }
    }
}

// proto_name: MsgResponseCommonListSummary
// registed msg: 0xF20477C1
[global::System.Serializable]
[global::ProtoBuf.ProtoContract(Name = "MsgResponseCommonListSummary")]
public class MsgResponseCommonListSummary : ProtoBuf.Net.Msg
{
    /// <summary>
    /// Carries up to two nested objects of different types, data as a CommonListSummary and summary
    /// as a PlayerSummary, along with the failure text and the list name.
    /// </summary>
    public MsgResponseCommonListSummary() { _MsgId = 0xF20477C1; }

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "data",DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public game_common.net_msg.CommonListSummary data = null;
  
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "fail_reason",DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string fail_reason = "";
  
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = "common_list_name",DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string common_list_name = "";
  
    /// <summary>
    /// Field 4 is a second nested object next to data. Each one is read and written on its own and
    /// can be null independently.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = "summary",DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public game_common.net_msg.PlayerSummary summary = null;

    /// <summary>
    /// Cases 1 and 4 each open their own sub-item, so the two nested objects are decoded against
    /// separate length limits.
    /// </summary>
    public override void Read(ProtoBuf.ProtoReader reader)
    {
        int field;
        while((field = reader.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                case 1:
                {
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    if(data == null)
                        data = new game_common.net_msg.CommonListSummary();
                    data.Read(reader);
                    ProtoReader.EndSubItem(token, reader);
                    break;
                }

                case 2:
                {
                    fail_reason= reader.ReadString();
                    break;
                }

                case 3:
                {
                    common_list_name= reader.ReadString();
                    break;
                }

                case 4:
                {
                    // Same create-on-first-occurrence pattern as field 1, here for the
                    // PlayerSummary in field 4.
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    if(summary == null)
                        summary = new game_common.net_msg.PlayerSummary();
                    summary.Read(reader);
                    ProtoReader.EndSubItem(token, reader);
                    break;
                }

                default:
                    reader.SkipField();
                    break;
            }
        }
    }

    /// <summary>
    /// Nested objects are written only when non-null and strings only when non-empty. With every
    /// field at its default, the message encodes to zero bytes.
    /// </summary>
    public override void Write(ProtoBuf.ProtoWriter writer)
    {
        if(data != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(data, writer);
            data.Write(writer);
            ProtoWriter.EndSubItem(token, writer);
        }

        if(fail_reason != "")
        {
            ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
            ProtoWriter.WriteString(fail_reason, writer);
        }

        if(common_list_name != "")
        {
            ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
            ProtoWriter.WriteString(common_list_name, writer);
        }

        // The summary is written last because it has the highest field number. Its sub-item token
        // is separate from the one used for data.
        if(summary != null)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(summary, writer);
            summary.Write(writer);
            ProtoWriter.EndSubItem(token, writer);
        }
    }
}

}
