/*
 * Declares rank-related protobuf messages and a helper that registers them with a MsgFactory.
 * RangeNumber pairs an unsigned max_score with a count, and RankListData nests repeated
 * PlayerSummary and RangeNumber entries. MsgResponseRank returns a rank with two strings,
 * TopListData describes one ranked player across eight optional fields, and the two request types
 * carry no fields. Each type sets _MsgId in its constructor and encodes itself by hand. Write
 * sends only non-default values and Read skips unknown fields, so both must keep field numbers and
 * wire types aligned with the ProtoMember attributes.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Net;
using System.ComponentModel;

namespace game_common.net_msg
{
    /// <summary>
    /// Groups the factory registrations for this family of messages in one static call, including
    /// nested payload types such as RangeNumber and TopListData.
    /// </summary>
    public class RankListMsg_register
    {
        /// <summary>
        /// Each RegCreator call passes only a type parameter, so no message instance is created
        /// here.
        /// </summary>
        public static void Register(MsgFactory factory)
        {
            //排行榜范围人数
            factory.RegCreator<RangeNumber>();
            //排行榜数据包
            factory.RegCreator<RankListData>();
            
            // 获取你的排行
            factory.RegCreator<MsgRequestRank>();

            // 返回你的排行
            factory.RegCreator<MsgResponseRank>();
            
            // 获取排行榜列表
            factory.RegCreator<MsgRequestTopList>();
            
            // 每个个人排行信息
            factory.RegCreator<TopListData>();

            // 返回排行榜列表
            factory.RegCreator<MsgResponseTopList>();

            // 获取排行榜摘要
            factory.RegCreator<MsgRequestTopSummary>();

            // 返回排行榜摘要
            factory.RegCreator<MsgResponseTopSummary>();

            // The common-list summary, data, request and response types are registered in the same
            // way.
            factory.RegCreator<CommonListSummary>();
            factory.RegCreator<CommonListData>();
            factory.RegCreator<MsgRequestCommonList>();
            factory.RegCreator<MsgResponseCommonList>();
            factory.RegCreator<MsgRequestCommonListSummary>();
            factory.RegCreator<MsgResponseCommonListSummary>();

        }
    }

    //排行榜范围人数
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RangeNumber")]
    public class RangeNumber : Msg
    {

        /// <summary>
        /// max_score and number are unsigned varints in fields 1 and 2. A range with both at zero
        /// writes an empty body, but RankListData still emits it as a sub-item.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"max_score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(uint))]
        public uint max_score = default(uint);

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"number", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(uint))]
        public uint number = default(uint);

        public RangeNumber()
        {
            _MsgId = 2883117212u;
        }

        public override void Read(ProtoBuf.ProtoReader reader)
        {
            int num;
            // Reads until ReadFieldHeader returns 0; inside RankListData that marks the end of the
            // enclosing sub-item.
            while((num = reader.ReadFieldHeader())>0)
            switch (num)
            {
                case 1:
                    max_score = reader.ReadUInt32();
                    break;
                case 2:
                    number = reader.ReadUInt32();
                    break;
                default:
                    reader.SkipField();
                    break;
            }
        }


        public override void Write(ProtoBuf.ProtoWriter writer)
        {
            if(max_score != default(uint)){
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteUInt32(this.max_score, writer);
            }
            if(number != default(uint)){
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteUInt32(this.number, writer);
            }
        }
    }


    //排行榜数据包
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RankListData")]
    public class RankListData : Msg
    {
        /// <summary>
        /// Field 1 holds PlayerSummary entries and field 2 holds RangeNumber entries. Both lists
        /// are readonly, and Read appends to them without clearing.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name=@"top_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public readonly global::System.Collections.Generic.List<PlayerSummary> top_list = new global::System.Collections.Generic.List<PlayerSummary>();

        [global::ProtoBuf.ProtoMember(2, Name=@"range_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public readonly global::System.Collections.Generic.List<RangeNumber> range_data = new global::System.Collections.Generic.List<RangeNumber>();

        public RankListData()
        {
            _MsgId = 1947327969u;
        }

        public override void Read(ProtoBuf.ProtoReader reader)
        {
            int num;
            while((num = reader.ReadFieldHeader())>0)
            switch (num)
            {
                case 1:
                    // Each case keeps its field number so TryReadFieldHeader can consume a run of
                    // entries with that number. If fields 1 and 2 are interleaved, control returns
                    // to the outer switch and the later run is appended to the same list.
                    int rpt_top = reader.FieldNumber;
                    do
                    {
                        // The token from StartSubItem limits PlayerSummary.Read to this entry's
                        // bytes. It must be handed back to EndSubItem before the next header is
                        // read.
                        ProtoBuf.SubItemToken sub_top = ProtoBuf.ProtoReader.StartSubItem(reader);
                        PlayerSummary tmp_top = new PlayerSummary();
                        tmp_top.Read(reader);
                        this.top_list.Add(tmp_top);
                        ProtoBuf.ProtoReader.EndSubItem(sub_top, reader);
                    }while (reader.TryReadFieldHeader(rpt_top));
                    break;
                case 2:
                    int rpt_range = reader.FieldNumber;
                    do
                    {
                        ProtoBuf.SubItemToken sub_range = ProtoBuf.ProtoReader.StartSubItem(reader);
                        RangeNumber tmp_range = new RangeNumber();
                        tmp_range.Read(reader);
                        this.range_data.Add(tmp_range);
                        ProtoBuf.ProtoReader.EndSubItem(sub_range, reader);
                    }while (reader.TryReadFieldHeader(rpt_range));
                    break;
                default:
                    reader.SkipField();
                    break;
            }
        }

        public override void Write(ProtoBuf.ProtoWriter writer)
        {
            // All top_list entries are written first, then all range_data entries, so each list
            // keeps its own order. For example, two players and one range give the tags 0x0A,
            // 0x0A, 0x12.
            if (this.top_list != null)
            {
                foreach (var top_one in this.top_list)
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                    SubItemToken top_one_token = ProtoBuf.ProtoWriter.StartSubItem(top_one, writer);
                    top_one.Write(writer);
                    ProtoBuf.ProtoWriter.EndSubItem(top_one_token, writer);
                }
            }

            if (this.range_data != null)
            {
                foreach (var range_one in this.range_data)
                {

                    // Range entries use wire type String under field 2 (tag 0x12), even when the
                    // nested RangeNumber writes no fields.
                    ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
                    SubItemToken range_one_token = ProtoBuf.ProtoWriter.StartSubItem(range_one, writer);
                    range_one.Write(writer);
                    ProtoBuf.ProtoWriter.EndSubItem(range_one_token, writer);
                }
            }
        }
    }


        // 获取你的排行
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgRequestRank")]
        public class MsgRequestRank : Msg
        {
            /// <summary>
            /// A request with no fields: the body is empty and Read consumes nothing.
            /// </summary>
            public MsgRequestRank()
            {
                _MsgId = 1652795739u;
            }

            public override void Read(ProtoBuf.ProtoReader reader)
            {

            }

            public override void Write(ProtoBuf.ProtoWriter writer)
            {

            }
       }    

        // 返回你的排行
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgResponseRank")]
        public class MsgResponseRank : Msg
        {

            /// <summary>
            /// rank is unsigned, and a zero rank looks the same as an absent one on the wire.
            /// </summary>
            [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(uint))]
            public uint rank = default(uint);


            /// <summary>
            /// rank_str and fail_reason start as empty rather than null, so the Write checks
            /// compare against real strings.
            /// </summary>
            [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"rank_str", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
            public string rank_str = string.Empty;

            [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"fail_reason", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
            public string fail_reason = string.Empty;

            public MsgResponseRank()
            {
                _MsgId = 3080951845u;
            }


            public override void Read(ProtoBuf.ProtoReader reader)
            {
                int num;
                // Assigns each known field as it arrives; a repeated number overwrites the earlier
                // value, and unknown numbers are skipped.
                while((num = reader.ReadFieldHeader())>0)
                switch (num)
                {
                    case 1:
                        rank = reader.ReadUInt32();
                        break;
                    case 2:
                        rank_str = reader.ReadString();
                        break;
                    case 3:
                        fail_reason = reader.ReadString();
                        break;
                    default:
                        reader.SkipField();
                        break;
                }
            }

            public override void Write(ProtoBuf.ProtoWriter writer)
            {
                if(rank != default(uint)){
                    ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
                    ProtoBuf.ProtoWriter.WriteUInt32(this.rank, writer);
                }
                // Each string is written only when non-empty, under tag 0x12 for rank_str and 0x1A
                // for fail_reason.
                if(rank_str != string.Empty){
                    ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
                    ProtoBuf.ProtoWriter.WriteString(this.rank_str, writer);
                }
                if(fail_reason != string.Empty){
                    ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
                    ProtoBuf.ProtoWriter.WriteString(this.fail_reason, writer);
                }
          }
        }


        // 获取排行榜列表
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgRequestTopList")]
        public class MsgRequestTopList : Msg
        {
            /// <summary>
            /// Another request with an empty body; it carries nothing besides its type and _MsgId.
            /// </summary>
            public MsgRequestTopList()
            {
                _MsgId = 995051658u;
            }

            public override void Read(ProtoBuf.ProtoReader reader)
            {

            }

            public override void Write(ProtoBuf.ProtoWriter writer)
            {

            }
    	}   

        // 每个个人排行信息
      [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TopListData")]
        public class TopListData : Msg
        {


            /// <summary>
            /// Field numbers 1 to 8 map to playerid, name, score, headtype, guild_flag, guild_name,
            /// rank and level. The numeric fields are unsigned varints and the two names are
            /// strings.
            /// </summary>
            [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"playerid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(uint))]
            public uint playerid = default(uint);


            [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
            public string name = string.Empty;

            [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(uint))]
            public uint score = default(uint);


            [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"headtype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(uint))]
            public uint headtype = default(uint);

            [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"guild_flag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(uint))]
            public uint guild_flag = default(uint);

            [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"guild_name", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
            public string guild_name = string.Empty;


            [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(uint))]
            public uint rank = default(uint);

            [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(uint))]
            public uint level = default(uint);

            public TopListData()
            {
                _MsgId = 3615856155u;
            }

            /// <summary>
            /// Fields are assigned in whatever order they arrive. Fields that are absent keep their
            /// initial defaults on a fresh instance.
            /// </summary>
            public override void Read(ProtoBuf.ProtoReader reader)
            {
                int num;
                while((num = reader.ReadFieldHeader())>0)
                switch (num)
                {
                    case 1:
                        playerid = reader.ReadUInt32();
                        break;
                    case 2:
                        name = reader.ReadString();
                        break;
                    case 3:
                        score = reader.ReadUInt32();
                        break;
                    case 4:
                        headtype = reader.ReadUInt32();
                        break;
                    case 5:
                        guild_flag = reader.ReadUInt32();
                        break;
                    case 6:
                        guild_name = reader.ReadString();
                        break;
                    case 7:
                        rank = reader.ReadUInt32();
                        break;
                    case 8:
                        level = reader.ReadUInt32();
                        break;
                    default:
                        reader.SkipField();
                        break;
                }
            }

            public override void Write(ProtoBuf.ProtoWriter writer)
            {
                // Writes in field order, skipping zeros and empty strings. For example, playerid =
                // 42 with every other field unset produces only tag 0x08 and the byte 0x2A.
                if(playerid != default(uint)){
                    ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
                    ProtoBuf.ProtoWriter.WriteUInt32(this.playerid, writer);
                }
                if(name != string.Empty){
                    ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
                    ProtoBuf.ProtoWriter.WriteString(this.name, writer);
                }
                if(score != default(uint)){
                    ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
                    ProtoBuf.ProtoWriter.WriteUInt32(this.score, writer);
                }
                if(headtype != default(uint)){
                    ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
                    ProtoBuf.ProtoWriter.WriteUInt32(this.headtype, writer);
                }
                if(guild_flag != default(uint)){
                    ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);
                    ProtoBuf.ProtoWriter.WriteUInt32(this.guild_flag, writer);
                }
                // guild_name uses field 6, which gives tag 0x32 (6 << 3 | 2).
                if(guild_name != string.Empty){
                    ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.String, writer);
                    ProtoBuf.ProtoWriter.WriteString(this.guild_name, writer);
                }
                if(rank != default(uint)){
                    ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, writer);
                    ProtoBuf.ProtoWriter.WriteUInt32(this.rank, writer);
                }
                // level is the last field, with tag 0x40. level = 200 needs two varint bytes, 0xC8
                // 0x01.
                if(level != default(uint)){
                    ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Variant, writer);
                    ProtoBuf.ProtoWriter.WriteUInt32(this.level, writer);
                }
            }
        }

     

}
