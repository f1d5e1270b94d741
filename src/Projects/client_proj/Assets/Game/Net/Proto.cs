/*
 * Defines the protobuf messages the client exchanges about servers, line changes, passwords,
 * quests, mail and bag items, each a subclass of ProtoBuf.Net.Msg with hand-written Read and Write
 * methods. Each constructor stamps a fixed _MsgId. Read loops over field headers until the reader
 * reports none left, assigns the fields it recognises and skips the rest. Write emits fields in
 * ascending number order and omits any field still at its default. The two server-list messages
 * embed ServerStateForClient through sub-item tokens, so its Read and Write run inside bounds
 * opened by the outer message. Player_register hands four message types to a MsgFactory.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Net;

namespace game_common.net_msg
{
    /// <summary>
    /// One server entry with eight fields numbered 1 to 8. It is sent alone and also embedded as
    /// list elements in MsgResponseCheckServer and MsgRecommendedServer, so changing its numbering
    /// changes all three payloads.
    /// </summary>
    [global::System.Serializable, ProtoBuf.ProtoContract(Name = @"ServerStateForClient")]
    public class ServerStateForClient : ProtoBuf.Net.Msg
    {
        /// <summary>
        /// The attribute numbers and formats repeat what Read and Write hard-code below, so both
        /// must be kept in step when a field is added or renumbered. An id of 5 goes out as bytes
        /// 0x08 0x05: header (1 &lt;&lt; 3) | 0 for a varint, then the value.
        /// </summary>
        [ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint id;

        /// <summary>
        /// Starts as the empty string because Write compares against string.Empty. An untouched
        /// name is therefore treated as absent and not sent.
        /// </summary>
        [ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"name", DataFormat = ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValueAttribute("")]
        public string name = "";

        /// <summary>
        /// ip is an ordinary length-delimited string here, field 3. In MsgChangeServer the same
        /// name is field 2.
        /// </summary>
        [ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"ip", DataFormat = ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValueAttribute("")]
        public string ip = "";

        /// <summary>
        /// A port of 8080 is written as header 0x20 ((4 &lt;&lt; 3) | 0) followed by varint bytes
        /// 0x90 0x3F, since 8080 = 63 * 128 + 16.
        /// </summary>
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        [ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"port", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public uint port;

        /// <summary>
        /// A count of zero is omitted by Write, so a receiver cannot tell an empty server from a
        /// missing field. Both decode to 0.
        /// </summary>
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        [ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"onlinenumber", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public uint onlinenumber;

        /// <summary>
        /// false is the default and is never written. true goes out as header 0x30 and varint 1.
        /// </summary>
        [global::System.ComponentModel.DefaultValueAttribute(default(bool))]
        [ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"islastlogin", DataFormat = ProtoBuf.DataFormat.Default)]
        public bool islastlogin;

        [ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"hasfriend", DataFormat = ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValueAttribute(default(bool))]
        public bool hasfriend;

        /// <summary>
        /// Field 8 is the highest number this class reads. Anything above it falls through to
        /// SkipField.
        /// </summary>
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        [ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"level", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public uint level;
        /// <summary>
        /// Field initialisers run before this body, so a new instance already has empty strings and
        /// zeros that match what Write treats as absent.
        /// </summary>
        public ServerStateForClient()
        {
            // Stores this class's fixed message id in the base Msg. Each class in this document
            // sets its own distinct constant.
            this._MsgId = 1883308089u;
        }
        /// <summary>
        /// Fields are taken in whatever order they arrive, and a repeated number overwrites the
        /// earlier value. A field missing from the bytes keeps its current value, so decoding into
        /// a reused instance leaves the previous contents in every field the new message omits.
        /// </summary>
        public override void Read(ProtoReader reader)
        {
            int num;
            // ReadFieldHeader returns the next field number, or 0 at the end of the message. When
            // this object is nested, 0 also comes at the end of the enclosing sub-item, and that
            // ends the loop.
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        // ReadUInt32 decodes a varint, matching the Variant wire type that Write
                        // uses for this field.
                        id = reader.ReadUInt32();
                        break;

                    case 2:
                        // A zero-length string on the wire decodes to "", the same value as an
                        // omitted field.
                        name = reader.ReadString();
                        break;

                    case 3:
                        ip = reader.ReadString();
                        break;

                    case 4:
                        port = reader.ReadUInt32();
                        break;

                    case 5:
                        onlinenumber = reader.ReadUInt32();
                        break;

                    case 6:
                        islastlogin = reader.ReadBoolean();
                        break;

                    case 7:
                        hasfriend = reader.ReadBoolean();
                        break;

                    case 8:
                        level = reader.ReadUInt32();
                        break;

                    // Any number not handled above is skipped according to its wire type. The
                    // remaining fields still decode and the extra bytes are dropped.
                    default:
                        reader.SkipField();
                        break;
                }
            }
        }
        /// <summary>
        /// Each field is guarded by a comparison with its default (0, false or empty string). An
        /// instance with every field at its default writes no bytes at all.
        /// </summary>
        public override void Write(ProtoWriter writer)
        {
            if (this.id != default(uint))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteUInt32(this.id, writer);
            }
            // Compared by value with string.Empty. A name "s1" is written as 0x12 0x02 's' '1',
            // where 0x12 is (2 << 3) | 2 for a length-delimited field.
            if (this.name != string.Empty)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(this.name, writer);
            }
            if (this.ip != string.Empty)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(this.ip, writer);
            }
            // Written in number order after fields 1 to 3. Read does not depend on order, but
            // ascending order keeps the output identical for equal instances.
            if (this.port != default(uint))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteUInt32(this.port, writer);
            }
            if (this.onlinenumber != default(uint))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteUInt32(this.onlinenumber, writer);
            }
            // A bool is encoded as a one-byte varint, so islastlogin = true costs two bytes: 0x30
            // 0x01.
            if (this.islastlogin != default(bool))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteBoolean(this.islastlogin, writer);
            }
            if (this.hasfriend != default(bool))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteBoolean(this.hasfriend, writer);
            }
            if (this.level != default(uint))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteUInt32(this.level, writer);
            }
        }
    }


    /// <summary>
    /// Carries a list of server entries as repeated field 1. Each element is a length-prefixed
    /// embedded ServerStateForClient.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MsgResponseCheckServer")]
    public class MsgResponseCheckServer : ProtoBuf.Net.Msg
    {
        /// <summary>
        /// The list is readonly, so Read appends to this one instance. Decoding twice into the same
        /// object accumulates entries instead of replacing them.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name = @"server", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public readonly global::System.Collections.Generic.List<ServerStateForClient> server = new global::System.Collections.Generic.List<ServerStateForClient>();
        public MsgResponseCheckServer()
        {
            this._MsgId = 3784381147u;
        }
        /// <summary>
        /// Only field 1 is recognised. Everything else, including a field 1 sent with the wrong
        /// structure, is handed to the sub-item or skip logic of the reader.
        /// </summary>
        public override void Read(ProtoBuf.ProtoReader reader)
        {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        {
                            // Remembers the current field number so the loop below can keep
                            // consuming consecutive elements that carry the same number.
                            int num2 = reader.FieldNumber;
                            // TryReadFieldHeader consumes the next header only when it has the
                            // same field number; otherwise it leaves the header for the outer
                            // loop. Three back-to-back elements are therefore read in one pass of
                            // this case, and the outer loop then resumes with whatever follows.
                            do
                            {
                                // StartSubItem reads the element's length prefix and limits the
                                // reader to that many bytes. That limit makes the nested Read stop
                                // at the element's end instead of running into the next one.
                                ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                                // A fresh instance per element, so no values leak between entries
                                // through the keep-current-value behaviour of Read.
                                ServerStateForClient item = new ServerStateForClient();
                                item.Read(reader);
                                this.server.Add(item);
                                // EndSubItem must follow the nested Read to restore the outer
                                // limit. Without it, the reader would stay confined to the
                                // finished element.
                                ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            }
                            while (reader.TryReadFieldHeader(num2));
                            break;
                        }
                    default:
                        reader.SkipField();
                        break;
                }
            }
        }
        /// <summary>
        /// Each element gets its own field-1 header with the String wire type. An empty list writes
        /// nothing, which the receiver decodes as an empty list.
        /// </summary>
        public override void Write(ProtoBuf.ProtoWriter writer)
        {
            if (this.server != null)
            {
                List<ServerStateForClient> items = this.server;
                foreach (ServerStateForClient item in items)
                {
                    // The String wire type announces a length-delimited payload, which for an
                    // embedded message is its encoded fields.
                    ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                    // StartSubItem reserves room for the length prefix, and EndSubItem fills it
                    // with the byte count the nested Write produced. All of an element's bytes
                    // must be written between the two calls.
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(item, writer);
                    item.Write(writer);
                    ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                }
            }
        }
    }
    /// <summary>
    /// Same wire shape as MsgResponseCheckServer, a repeated field 1 of embedded
    /// ServerStateForClient. Only the class, the list name and _MsgId differ, so the payload bytes
    /// of the two are interchangeable.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MsgRecommendedServer")]
    public class MsgRecommendedServer : ProtoBuf.Net.Msg
    {
        /// <summary>
        /// Appended to by Read, like the server list above, so a reused instance keeps earlier
        /// entries.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name = @"recmdserver", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public readonly global::System.Collections.Generic.List<ServerStateForClient> recmdserver = new global::System.Collections.Generic.List<ServerStateForClient>();
        public MsgRecommendedServer()
        {
            this._MsgId = 3913918051u;
        }
        public override void Read(ProtoBuf.ProtoReader reader)
        {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        {
                            // Captured so TryReadFieldHeader below only continues through
                            // consecutive field-1 entries.
                            int num2 = reader.FieldNumber;
                            do
                            {
                                // Bounds the nested Read to one element's length prefix; the
                                // matching EndSubItem restores the outer limit.
                                ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                                ServerStateForClient item = new ServerStateForClient();
                                item.Read(reader);
                                this.recmdserver.Add(item);
                                ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            }
                            while (reader.TryReadFieldHeader(num2));
                            break;
                        }
                    default:
                        reader.SkipField();
                        break;
                }
            }
        }
        /// <summary>
        /// Writes one length-delimited field-1 entry per element, in list order. Read rebuilds the
        /// list in the same order.
        /// </summary>
        public override void Write(ProtoBuf.ProtoWriter writer)
        {
            if (this.recmdserver != null)
            {
                List<ServerStateForClient> items = this.recmdserver;
                foreach (ServerStateForClient item in items)
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(item, writer);
                    item.Write(writer);
                    ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                }
            }
        }
    }
    /// <summary>
    /// Holds a list of uint area ids as repeated field 1.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RecentData")]
    public class RecentData : ProtoBuf.Net.Msg
    {
        /// <summary>
        /// Elements are not filtered like scalar fields are: a zero id stays in the list and is
        /// written like any other value.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name = @"areaid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public readonly global::System.Collections.Generic.List<uint> areaid = new global::System.Collections.Generic.List<uint>();
        public RecentData()
        {
            this._MsgId = 2364516101u;
        }
        /// <summary>
        /// Accepts both encodings of a repeated scalar, so this class decodes lists from senders
        /// that pack them and senders that do not.
        /// </summary>
        public override void Read(ProtoBuf.ProtoReader reader)
        {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        // Anything other than the String wire type means unpacked: one varint per
                        // header. The String type means packed: a single length-delimited block
                        // holding all values. Ids 3 and 300 arrive either as 08 03 08 AC 02 or as
                        // 0A 03 03 AC 02.
                        if (reader.WireType != ProtoBuf.WireType.String)
                        {
                            // As in the message lists, TryReadFieldHeader keeps reading while the
                            // next header is field 1 again, and hands any other header back to the
                            // outer loop.
                            int num2 = reader.FieldNumber;
                            do
                            {
                                areaid.Add(reader.ReadUInt32());
                            }
                            while (reader.TryReadFieldHeader(num2));
                        }
                        else
                        {
                            // Opens the packed block so that HasSubValue can report whether
                            // varints remain inside its length. The loop stops exactly at the
                            // block's end, and EndSubItem then restores the outer limit.
                            ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                            while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, reader))
                            {
                                this.areaid.Add(reader.ReadUInt32());
                            }
                            ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        }
                        break;
                    default:
                        reader.SkipField();
                        break;
                }
            }
        }
        /// <summary>
        /// Always writes the unpacked form, one header per id, which the packed-aware Read above
        /// also accepts. A list of 1000 ids costs 1000 extra header bytes compared with the packed
        /// form.
        /// </summary>
        public override void Write(ProtoBuf.ProtoWriter writer)
        {
            if (this.areaid != null)
            {
                List<uint> items = this.areaid;
                foreach (uint item in items)
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
                    ProtoBuf.ProtoWriter.WriteUInt32(item, writer);
                }
            }
        }
    }
    /// <summary>
    /// Three fields: id, ip and port. The numbers differ from ServerStateForClient (ip is 2 and
    /// port 3 here), so the two classes cannot decode each other's bytes even though the names
    /// match.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MsgChangeServer")]
    public class MsgChangeServer : ProtoBuf.Net.Msg
    {
        [ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(uint))]
        public uint id;

        [ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"ip", DataFormat = ProtoBuf.DataFormat.Default)]
        [System.ComponentModel.DefaultValue("")]
        public string ip = "";

        [ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"port", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(uint))]
        public uint port;
        /// <summary>
        /// Field initialisers leave ip as "" and id and port as 0, the values Write treats as
        /// absent.
        /// </summary>
        public MsgChangeServer()
        {
            this._MsgId = 1146723646u;
        }
        /// <summary>
        /// Same decode loop as the other scalar messages. Numbers other than 1 to 3 are skipped and
        /// absent fields keep their current values.
        /// </summary>
        public override void Read(ProtoReader reader)
        {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        id = reader.ReadUInt32();
                        break;

                    case 2:
                        ip = reader.ReadString();
                        break;

                    case 3:
                        port = reader.ReadUInt32();
                        break;

                    default:
                        reader.SkipField();
                        break;
                }
            }
        }
        /// <summary>
        /// An instance with id 0, ip "" and port 0 writes an empty body. On the other side that
        /// reads back as the same defaults.
        /// </summary>
        public override void Write(ProtoWriter writer)
        {
            if (this.id != default(uint))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteUInt32(this.id, writer);
            }
            if (this.ip != string.Empty)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(this.ip, writer);
            }
            if (this.port != default(uint))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteUInt32(this.port, writer);
            }
        }
    }
    /// <summary>
    /// Two uint fields, playerid and verifycode, both sent as varints.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MsgPlayerChangeLine")]
    public class MsgPlayerChangeLine : ProtoBuf.Net.Msg
    {
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"playerid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint playerid;

        /// <summary>
        /// A verifycode of zero is never written. The receiver reads an absent field as 0, so zero
        /// and missing look the same.
        /// </summary>
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"verifycode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint verifycode;
        public MsgPlayerChangeLine()
        {
            this._MsgId = 2251076720u;
        }
        /// <summary>
        /// Only fields 1 and 2 are kept. Any other number is skipped.
        /// </summary>
        public override void Read(ProtoReader reader)
        {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        playerid = reader.ReadUInt32();
                        break;

                    case 2:
                        verifycode = reader.ReadUInt32();
                        break;

                    default:
                        reader.SkipField();
                        break;
                }
            }
        }
        /// <summary>
        /// Omits each field equal to zero, so the body is between 0 and 12 bytes: each field takes
        /// at most one header byte plus a five-byte varint.
        /// </summary>
        public override void Write(ProtoWriter writer)
        {
            if (this.playerid != default(uint))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteUInt32(this.playerid, writer);
            }
            if (this.verifycode != default(uint))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteUInt32(this.verifycode, writer);
            }
        }
    }
    /// <summary>
    /// Three string fields, numbered 1 to 3, each sent length-delimited and omitted when empty.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MsgPlayerChangePwd")]
    public class MsgPlayerChangePwd : ProtoBuf.Net.Msg
    {
        /// <summary>
        /// An empty OldPassword is not written at all, so the receiver cannot tell it from a
        /// message without field 1.
        /// </summary>
        [ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"OldPassword", DataFormat = ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValueAttribute("")]
        public string OldPassword = "";

        /// <summary>
        /// timeflag is field 2 and sits between the two password fields on the wire, regardless of
        /// how a caller fills them.
        /// </summary>
        [global::System.ComponentModel.DefaultValueAttribute("")]
        [ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"timeflag", DataFormat = ProtoBuf.DataFormat.Default)]
        public string timeflag = "";

        [global::System.ComponentModel.DefaultValueAttribute("")]
        [ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"NewPassword", DataFormat = ProtoBuf.DataFormat.Default)]
        public string NewPassword = "";
        public MsgPlayerChangePwd()
        {
            this._MsgId = 3517208646u;
        }
        /// <summary>
        /// Strings are assigned as read. A field repeated in the input leaves only its last value.
        /// </summary>
        public override void Read(ProtoReader reader)
        {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        OldPassword = reader.ReadString();
                        break;

                    case 2:
                        timeflag = reader.ReadString();
                        break;

                    case 3:
                        NewPassword = reader.ReadString();
                        break;

                    default:
                        reader.SkipField();
                        break;
                }
            }
        }
        /// <summary>
        /// Fields are written in number order 1, 2, 3, each guarded by a comparison with
        /// string.Empty.
        /// </summary>
        public override void Write(ProtoWriter writer)
        {
            if (this.OldPassword != string.Empty)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(this.OldPassword, writer);
            }
            if (this.timeflag != string.Empty)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(this.timeflag, writer);
            }
            if (this.NewPassword != string.Empty)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(this.NewPassword, writer);
            }
        }
    }
    /// <summary>
    /// A single string field. An empty result writes an empty body.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MsgChangePwdResult")]
    public class MsgChangePwdResult : ProtoBuf.Net.Msg
    {
        [global::System.ComponentModel.DefaultValue("")]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string result = "";
        public MsgChangePwdResult()
        {
            this._MsgId = 3966416092u;
        }
        /// <summary>
        /// Field 1 is decoded as a string. Anything else is skipped, leaving result at its current
        /// value.
        /// </summary>
        public override void Read(ProtoReader reader)
        {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        result = reader.ReadString();
                        break;

                    default:
                        reader.SkipField();
                        break;
                }
            }
        }
        /// <summary>
        /// Writes at most one length-delimited field; "ok" becomes 0x0A 0x02 'o' 'k'.
        /// </summary>
        public override void Write(ProtoWriter writer)
        {
            if (this.result != string.Empty)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(this.result, writer);
            }
        }
    }

    /// <summary>
    /// Groups the factory registrations for four message types behind a single static call.
    /// </summary>
    public class Player_register
    {
        /// <summary>
        /// Each RegCreator call names a type only through its generic argument and needs no
        /// instance. Adding a message type to this group means one more call here.
        /// </summary>
        public static void Register(MsgFactory factory)
        {
            factory.RegCreator<QuestData>();
            factory.RegCreator<MailData>();
            factory.RegCreator<BagData>();
            factory.RegCreator<PlayerData>();
        }
    }
    /// <summary>
    /// Six signed int fields numbered 1 to 6.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"QuestData")]
    public class QuestData : ProtoBuf.Net.Msg
    {
        /// <summary>
        /// int fields go through WriteInt32 as varints. A negative value such as -1 is
        /// sign-extended to 64 bits and takes ten bytes, while 1 takes one.
        /// </summary>
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int type;

        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int state;

        [ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"rewardtype", DataFormat = ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int rewardtype;

        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"reward", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int reward;

        /// <summary>
        /// curtime and aimtime use the same omit-if-zero rule, so a zero in either one is not
        /// transmitted.
        /// </summary>
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"curtime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int curtime;

        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"aimtime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int aimtime;
        public QuestData()
        {
            this._MsgId = 2119020093u;
        }
        /// <summary>
        /// ReadInt32 reverses the sign extension done by WriteInt32, so the ten-byte form of -1
        /// decodes back to -1.
        /// </summary>
        public override void Read(ProtoReader reader)
        {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        type = reader.ReadInt32();
                        break;

                    case 2:
                        state = reader.ReadInt32();
                        break;

                    case 3:
                        rewardtype = reader.ReadInt32();
                        break;

                    case 4:
                        reward = reader.ReadInt32();
                        break;

                    case 5:
                        curtime = reader.ReadInt32();
                        break;

                    case 6:
                        aimtime = reader.ReadInt32();
                        break;

                    default:
                        reader.SkipField();
                        break;
                }
            }
        }
        /// <summary>
        /// Each of the six fields is written only when non-zero, in number order.
        /// </summary>
        public override void Write(ProtoWriter writer)
        {
            if (this.type != default(int))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt32(this.type, writer);
            }
            if (this.state != default(int))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt32(this.state, writer);
            }
            if (this.rewardtype != default(int))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt32(this.rewardtype, writer);
            }
            if (this.reward != default(int))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt32(this.reward, writer);
            }
            if (this.curtime != default(int))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt32(this.curtime, writer);
            }
            if (this.aimtime != default(int))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt32(this.aimtime, writer);
            }
        }
    }
    /// <summary>
    /// Mail entry with fields 1 to 7, 9 and 10. Number 8 is not used here, so an incoming field 8
    /// falls through to SkipField.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MailData")]
    public class MailData : ProtoBuf.Net.Msg
    {
        [ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int id;

        /// <summary>
        /// label and text are separate length-delimited strings, each omitted when empty.
        /// </summary>
        [global::System.ComponentModel.DefaultValueAttribute("")]
        [ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"label", DataFormat = ProtoBuf.DataFormat.Default)]
        public string label = "";

        [ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"text", DataFormat = ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValueAttribute("")]
        public string text = "";

        [ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"coin", DataFormat = ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int coin;

        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        [ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"gold", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int gold;

        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        [ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"score", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int score;

        /// <summary>
        /// time is the only unsigned field in this class and is read and written with the UInt32
        /// calls.
        /// </summary>
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        [ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"time", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public uint time;

        /// <summary>
        /// state is field 9, not 8. Renumbering it would change the wire format.
        /// </summary>
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        [ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"state", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int state;

        /// <summary>
        /// extend is field 10, so its header is (10 &lt;&lt; 3) | 2 = 0x52.
        /// </summary>
        [ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"extend", DataFormat = ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValueAttribute("")]
        public string extend = "";
        public MailData()
        {
            this._MsgId = 1250611854u;
        }
        /// <summary>
        /// Handles nine field numbers. Any other, including 8, is skipped while the remaining
        /// fields still decode.
        /// </summary>
        public override void Read(ProtoReader reader)
        {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        id = reader.ReadInt32();
                        break;

                    case 2:
                        label = reader.ReadString();
                        break;

                    case 3:
                        text = reader.ReadString();
                        break;

                    case 4:
                        coin = reader.ReadInt32();
                        break;

                    case 5:
                        gold = reader.ReadInt32();
                        break;

                    case 6:
                        score = reader.ReadInt32();
                        break;

                    case 7:
                        time = reader.ReadUInt32();
                        break;

                    case 9:
                        state = reader.ReadInt32();
                        break;

                    case 10:
                        extend = reader.ReadString();
                        break;

                    default:
                        reader.SkipField();
                        break;
                }
            }
        }
        /// <summary>
        /// Fields are written in ascending order 1 to 7, then 9 and 10, each only when it differs
        /// from its default.
        /// </summary>
        public override void Write(ProtoWriter writer)
        {
            if (this.id != default(int))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt32(this.id, writer);
            }
            if (this.label != string.Empty)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(this.label, writer);
            }
            if (this.text != string.Empty)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(this.text, writer);
            }
            if (this.coin != default(int))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt32(this.coin, writer);
            }
            if (this.gold != default(int))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt32(this.gold, writer);
            }
            if (this.score != default(int))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt32(this.score, writer);
            }
            if (this.time != default(uint))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteUInt32(this.time, writer);
            }
            if (this.state != default(int))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt32(this.state, writer);
            }
            if (this.extend != string.Empty)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(this.extend, writer);
            }
        }
    }
    /// <summary>
    /// Item id and count pair, two signed int fields.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"BagData")]
    public class BagData : ProtoBuf.Net.Msg
    {
        [ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"itemid", DataFormat = ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int itemid;

        [ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"num", DataFormat = ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int num;
        public BagData()
        {
            this._MsgId = 302870670u;
        }
        /// <summary>
        /// The local loop variable is also called num, the same as the field. Inside this method,
        /// the bare name refers to the local.
        /// </summary>
        public override void Read(ProtoReader reader)
        {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        itemid = reader.ReadInt32();
                        break;

                    case 2:
                        // this.num is required because the local num shadows the field. Without
                        // it, the count would overwrite the loop variable and the field would
                        // never be set.
                        this.num = reader.ReadInt32();
                        break;

                    default:
                        reader.SkipField();
                        break;
                }
            }
        }

        /// <summary>
        /// Writes itemid then num, each only when non-zero. A bag entry with a count of 0 sends
        /// only its item id.
        /// </summary>
        public override void Write(ProtoWriter writer)
        {
            if (this.itemid != default(int))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt32(this.itemid, writer);
            }
            if (this.num != default(int))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt32(this.num, writer);
            }
        }
    }
}
