/*
 * Defines protobuf messages that carry a list of mail entries, single counters, id and result
 * pairs, sign-in fields, a timestamp and an error string. Each message derives from Msg and
 * encodes itself by hand with protobuf-net's ProtoReader and ProtoWriter. Every constructor sets
 * _MsgId to a different constant for its type. Read loops over field headers until ReadFieldHeader
 * returns 0, assigns known field numbers and skips unknown ones. Write emits only fields that
 * differ from their defaults, in ascending field order. Read, Write and the ProtoMember attributes
 * must agree on each field number and wire type.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Net;
using System.ComponentModel;

namespace game_common.net_msg
{
    /// <summary>
    /// Carries a repeated list of MailData entries under field 1, each encoded as a
    /// length-delimited nested message.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgMailInfo")]
    public class MsgMailInfo : Msg
    {

        /// <summary>
        /// readonly only fixes the list reference. Read appends to this list and never clears it,
        /// so reading twice into the same instance accumulates entries.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name=@"mail", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public readonly global::System.Collections.Generic.List<MailData> mail = new global::System.Collections.Generic.List<MailData>();

        public MsgMailInfo()
        {
            // Sets _MsgId to this type's constant when the instance is constructed. No two message
            // types in these files share a constant.
            _MsgId = 2632930296u;
        }


        public override void Read(ProtoBuf.ProtoReader reader)
        {
            int num;
            // ReadFieldHeader returns 0 at the end of the current message or sub-item, which ends
            // the loop; each positive value is a field number for the switch.
            while((num = reader.ReadFieldHeader())>0)
            switch (num)
            {
                case 1:
                    // Keeps the field number so the inner loop can consume consecutive mail
                    // entries. TryReadFieldHeader advances only past a header with this number and
                    // leaves any other header for the outer loop.
                    int rpt_mail = reader.FieldNumber;
                    do
                    {
                        // StartSubItem enters the length-delimited entry so MailData.Read stops at
                        // its end. EndSubItem must get the same token to return to the outer
                        // message before the next header is read.
                        ProtoBuf.SubItemToken sub_mail = ProtoBuf.ProtoReader.StartSubItem(reader);
                        MailData my_mail = new MailData();
                        my_mail.Read(reader);
                        this.mail.Add(my_mail);
                        ProtoBuf.ProtoReader.EndSubItem(sub_mail, reader);
                    }
                    while (reader.TryReadFieldHeader(rpt_mail));
                    break;
                default:
                    // Unknown field numbers are skipped according to their wire type, so extra
                    // fields in the stream do not break this reader.
                    reader.SkipField();
                    break;
            }
        }

        public override void Write(ProtoBuf.ProtoWriter writer)
        {
            if (this.mail != null)
            {
                foreach (var msgmail in this.mail)
                {
                    // Each entry gets its own header with wire type String (length-delimited),
                    // written before StartSubItem; field 1 with wire type 2 gives the tag byte
                    // 0x0A.
                    ProtoBuf.ProtoWriter.WriteFieldHeader(1, WireType.String, writer);

                    // StartSubItem and EndSubItem bracket the nested write so the entry's length
                    // prefix can be filled in. An empty list writes nothing at all.
                    SubItemToken child_token = ProtoBuf.ProtoWriter.StartSubItem(msgmail, writer);
                    msgmail.Write(writer);
                    ProtoBuf.ProtoWriter.EndSubItem(child_token, writer);

                }
            }
        }
    }


    /// <summary>
    /// Carries one int count in field 1.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgNewMail")]
    public class MsgNewMail : Msg
    {

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
        public int num;

        public MsgNewMail()
        {
            _MsgId = 500363327u;
        }


        public override void Read(ProtoBuf.ProtoReader reader)
        {
            int field;
            // A repeated field 1 overwrites the earlier value. Fields not present leave num at its
            // current value, which is 0 on a new instance.
            while((field = reader.ReadFieldHeader())>0)
            switch (field)
            {
                case 1:
                    num = reader.ReadInt32();
                    break;
                default:
                    reader.SkipField();
                    break;
            }
        }

        public override void Write(ProtoBuf.ProtoWriter writer)
        {
            // A zero count is omitted, so on the wire zero and absent look the same.
            if(num != default(int)){
                // Variant wire type: num = 3 encodes as tag byte 0x08 followed by 0x03. Because
                // the member uses TwosComplement rather than ZigZag, a negative value is
                // sign-extended to ten bytes.
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt32(this.num, writer);
            }
        }
    }

    /// <summary>
    /// Holds an int id in field 1 and an int ret in field 2, each optional.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgGetMailReward")]
    public class MsgGetMailReward : Msg
    {

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
        public int id;

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
        public int ret;

        public MsgGetMailReward()
        {
            _MsgId = 1924251544u;
        }


        public override void Read(ProtoBuf.ProtoReader reader)
        {
            int num;
            // Fields may arrive in any order. A later occurrence of the same number overwrites the
            // earlier value.
            while((num = reader.ReadFieldHeader())>0)
            switch (num)
            {
                case 1:
                    id = reader.ReadInt32();
                    break;
                case 2:
                    ret = reader.ReadInt32();
                    break;
                default:
                    reader.SkipField();
                    break;
            }
        }

        public override void Write(ProtoBuf.ProtoWriter writer)
        {
            if(id != default(int)){
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt32(this.id, writer);
            }
            // Field 2 uses tag byte 0x10 (2 << 3 | 0); ret = 0 is not written.
            if(ret != default(int)){
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt32(this.ret, writer);
            }
        }
    }

    /// <summary>
    /// Has no fields. Read and Write do nothing, so the body is empty and only the type and its
    /// _MsgId tell it apart.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgGetLevelReward")]
    public class MsgGetLevelReward : Msg
    {
        public MsgGetLevelReward()
        {
            _MsgId = 1319208049u;
        }

        /// <summary>
        /// Read does not loop over headers, so it consumes no bytes from the body.
        /// </summary>
        public override void Read(ProtoBuf.ProtoReader reader)
        {

        }

        public override void Write(ProtoBuf.ProtoWriter writer)
        {

        }
    }

    /// <summary>
    /// Carries score and coin as ints in fields 1 and 2.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgOffLineReward")]
    public class MsgOffLineReward : Msg
    {

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
        public int score;

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"coin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
        public int coin;

        public MsgOffLineReward()
        {
            _MsgId = 1659979491u;
        }


        public override void Read(ProtoBuf.ProtoReader reader)
        {
            int num;
            while((num = reader.ReadFieldHeader())>0)
            switch (num)
            {
                case 1:
                    score = reader.ReadInt32();
                    break;
                case 2:
                    coin = reader.ReadInt32();
                    break;
                default:
                    reader.SkipField();
                    break;
            }
        }

        public override void Write(ProtoBuf.ProtoWriter writer)
        {
            // Both fields are omitted when zero, so score = 0 with coin = 0 writes an empty body.
            if(score != default(int)){
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt32(this.score, writer);
            }
            if(coin != default(int)){
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt32(this.coin, writer);
            }
        }
    }

    /// <summary>
    /// Another message with no fields; its empty Read and Write give a zero-length body.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgClientReady")]
    public class MsgClientReady : Msg
    {
        public MsgClientReady()
        {
            _MsgId = 2942611428u;
        }

        public override void Read(ProtoBuf.ProtoReader reader)
        {

        }

        public override void Write(ProtoBuf.ProtoWriter writer)
        {

        }
    }


    /// <summary>
    /// Five optional scalars: action, id, ret and today are int, and time in field 3 is uint.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgDailySign")]
    public class MsgDailySign : Msg
    {

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"action", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
        public int action;

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
        public int id;

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(uint))]
        public uint time;

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
        public int ret;

        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"today", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
        public int today;

        public MsgDailySign()
        {
            _MsgId = 129291579u;
        }


        public override void Read(ProtoBuf.ProtoReader reader)
        {
            int num;
            while((num = reader.ReadFieldHeader())>0)
            switch (num)
            {
                case 1:
                    action = reader.ReadInt32();
                    break;
                case 2:
                    id = reader.ReadInt32();
                    break;
                case 3:
                    // Field 3 is read as unsigned to match WriteUInt32 in Write, so values above
                    // int.MaxValue keep their meaning.
                    time = reader.ReadUInt32();
                    break;
                case 4:
                    ret = reader.ReadInt32();
                    break;
                case 5:
                    today = reader.ReadInt32();
                    break;
                default:
                    reader.SkipField();
                    break;
            }
        }

        public override void Write(ProtoBuf.ProtoWriter writer)
        {
            if(action != default(int)){
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt32(this.action, writer);
            }
            if(id != default(int)){
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt32(this.id, writer);
            }
            // time = 0 is omitted like the other fields. For example, time = 300 encodes as tag
            // 0x18 followed by the varint bytes 0xAC 0x02.
            if(time != default(uint)){
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteUInt32(this.time, writer);
            }
            if(ret != default(int)){
                ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt32(this.ret, writer);
            }
            // today uses field 5, which gives the tag byte 0x28.
            if(today != default(int)){
                ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt32(this.today, writer);
            }
        }
    }

    /// <summary>
    /// Carries one uint timestamp in field 1.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgServerTime")]
    public class MsgServerTime : Msg
    {

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"timestamp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(uint))]
        public uint timestamp;

        public MsgServerTime()
        {
            _MsgId = 2406520874u;
        }


        public override void Read(ProtoBuf.ProtoReader reader)
        {
            int num;
            while((num = reader.ReadFieldHeader())>0)
            switch (num)
            {
                case 1:
                    // Read as unsigned, matching WriteUInt32 in Write.
                    timestamp = reader.ReadUInt32();
                    break;
                default:
                    reader.SkipField();
                    break;
            }
        }

        public override void Write(ProtoBuf.ProtoWriter writer)
        {
            // A timestamp of 0 is not sent, so a fresh receiving instance shows 0 both for zero
            // and for absent.
            if(timestamp != default(uint)){
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteUInt32(this.timestamp, writer);
            }
        }
    }

    /// <summary>
    /// Holds one error string in field 1. It starts as empty rather than null, so the Write check
    /// compares against a real string.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgClientError")]
    public class MsgClientError : Msg
    {

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"error", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(@"")]
        public string error = string.Empty;

        public MsgClientError()
        {
            _MsgId = 3660355130u;
        }

        public override void Read(ProtoBuf.ProtoReader reader)
        {
            int num;
            while((num = reader.ReadFieldHeader())>0)
            switch (num)
            {
                case 1:
                    error = reader.ReadString();
                    break;
                default:
                    reader.SkipField();
                    break;
            }
        }

        public override void Write(ProtoBuf.ProtoWriter writer)
        {
            // String != compares by value, so only an empty string is skipped. A non-empty string
            // is written as a length-prefixed UTF-8 payload under tag 0x0A.
            if (error != string.Empty) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(this.error, writer);
            }
        }
    }

}
