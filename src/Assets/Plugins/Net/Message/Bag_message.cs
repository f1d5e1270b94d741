/*
 * Defines two hand-encoded protobuf messages. One carries a repeated list of BagData entries; the
 * other carries an item id, a count, a result code and a reason string. Both follow the pattern of
 * the other Msg types: the constructor sets _MsgId, Read walks field headers until ReadFieldHeader
 * returns 0 and skips unknown numbers, and Write emits only non-default fields in ascending field
 * order.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Net;
using System.ComponentModel;

namespace game_common.net_msg
{
    /// <summary>
    /// Repeated BagData under field 1, each entry a nested length-delimited message.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgUpdateBagInfo")]
    public class MsgUpdateBagInfo : Msg
    {
        /// <summary>
        /// Read appends without clearing, so decoding into an instance that already holds entries
        /// adds to them.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name=@"bagdata", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public readonly global::System.Collections.Generic.List<BagData> bagdata = new global::System.Collections.Generic.List<BagData>();

        public MsgUpdateBagInfo()
        {
            _MsgId = 3175522769u;
        }


        public override void Read(ProtoBuf.ProtoReader reader)
        {
            int num;
            while((num = reader.ReadFieldHeader())>0)
            switch (num)
            {
                case 1:
                    // Keeps field 1 so TryReadFieldHeader goes on consuming a run of consecutive
                    // entries. If other fields split the run, the outer switch reaches this case
                    // again and still appends.
                    int rpt_data = reader.FieldNumber;
                    do
                    {
                        ProtoBuf.SubItemToken sub_bagdata = ProtoBuf.ProtoReader.StartSubItem(reader);
                        BagData tmp_bag = new BagData();
                        tmp_bag.Read(reader);
                        this.bagdata.Add(tmp_bag);
                        ProtoBuf.ProtoReader.EndSubItem(sub_bagdata, reader);
                    }
                    while (reader.TryReadFieldHeader(rpt_data));
                    break;
                default:
                    reader.SkipField();
                    break;
            }
        }

        public override void Write(ProtoBuf.ProtoWriter writer)
        {
            if (this.bagdata != null)
            {
                foreach (var bag in this.bagdata)
                {
                    // The header comes first, then StartSubItem, Write and EndSubItem. The token
                    // ties the back-filled length to this entry, so these calls must stay in this
                    // order and must not interleave.
                    ProtoBuf.ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                    SubItemToken child_token = ProtoBuf.ProtoWriter.StartSubItem(bag, writer);
                    bag.Write(writer);
                    ProtoBuf.ProtoWriter.EndSubItem(child_token, writer);

                }
            }
        }
    }

    /// <summary>
    /// Unsigned itemid and num, a signed ret and a reason string in fields 1 to 4.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgUseItem")]
    public class MsgUseItem : Msg
    {

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"itemid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(uint))]
        public uint itemid = default(uint);

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(uint))]
        public uint num = default(uint);

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
        public int ret = default(int);

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"reason", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
        public string reason = string.Empty;

        public MsgUseItem()
        {
            _MsgId = 4187591737u;
        }



        public override void Read(ProtoBuf.ProtoReader reader)
        {
            int field;
            while((field = reader.ReadFieldHeader())>0)
            switch (field)
            {
                case 1:
                    // itemid and num are read as unsigned to match WriteUInt32; ret stays signed.
                    itemid = reader.ReadUInt32();
                    break;
                case 2:
                    num = reader.ReadUInt32();
                    break;
                case 3:
                    ret = reader.ReadInt32();
                    break;
                case 4:
                    reason = reader.ReadString();
                    break;
                default:
                    reader.SkipField();
                    break;
            }
        }

        public override void Write(ProtoBuf.ProtoWriter writer)
        {
            if (this.itemid != default(uint))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteUInt32(this.itemid, writer);
            }
             // num = 0 is omitted. For example, num = 5 encodes as tag 0x10 followed by 0x05.
             if (this.num != default(uint))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteUInt32(this.num, writer);
            }
             if (this.ret != default(int))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt32(this.ret, writer);
            }

             // Only a non-empty reason is written, as a length-delimited string under tag 0x22.
             if (this.reason != string.Empty)
             {
                 ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, writer);
                 ProtoBuf.ProtoWriter.WriteString(this.reason, writer);
             }
        }
    }
}
