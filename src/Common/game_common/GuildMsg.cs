/*
 * Defines the guild wire messages: a member record, a full guild record, a guild summary, a rank
 * range, a rank list and a create-guild request that wraps a full guild record. Each class derives
 * from ProtoBuf.Net.Msg, stamps a fixed _MsgId in its constructor, and hand-codes Read and Write
 * against ProtoReader and ProtoWriter in protobuf wire format. Nested records travel as
 * length-delimited sub-items, so GuildData.Read calls GuildMember.Read, GuildRankList.Read calls
 * GuildSummary.Read and GuildRankRange.Read, and MsgRequestCreateGuild.Read calls GuildData.Read,
 * each between StartSubItem and EndSubItem. Write drops scalars equal to their defaults, and Read
 * leaves absent fields at their initial values, so an empty string or a zero comes back as the
 * default.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace game_common.net_msg
{
    #region Messages

    /// <summary>
    /// One guild member record with thirteen optional fields, tags 1 to 13: two strings (name,
    /// user_name) and eleven uint varints. GuildData uses it as the element type of both its member
    /// list and its apply list.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GuildMember")]
    public class GuildMember : ProtoBuf.Net.Msg
    {
        public GuildMember()
        {
            // Each constructor in this file writes a different constant into the inherited _MsgId
            // field, so every new instance carries its type's id without the caller setting it.
            _MsgId = (uint)590624384;
        }

        /// <summary>
        /// The tag number appears in three places: this ProtoMember attribute, the case label in
        /// Read and the WriteFieldHeader argument in Write. Changing one without the others breaks
        /// decoding, and the same holds for every field below.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string name = "";
        /// <summary>
        /// TwosComplement on a uint is written as a plain varint, so ids below 128 take one byte
        /// and larger ids take more; for example, 300 is encoded as AC 02.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"playerid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint playerid = default(uint);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"user_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string user_name = "";
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint level = default(uint);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"offline_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint offline_time = default(uint);
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"contribution", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint contribution = default(uint);
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"contribution_day", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint contribution_day = default(uint);
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"fighting_capacity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint fighting_capacity = default(uint);
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"guild_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint guild_level = default(uint);
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"tank_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint tank_type = default(uint);
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"deadline", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint deadline = default(uint);
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint score = default(uint);
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"viplevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint viplevel = default(uint);

    /// <summary>
    /// Reads field headers until ReadFieldHeader returns 0, which happens at the end of the stream
    /// or of the enclosing sub-item. Each known tag overwrites its field and continue moves on to
    /// the next header. The object is not cleared first, so fields absent from the input keep
    /// whatever value the instance already had.
    /// </summary>
    public override void Read(ProtoBuf.ProtoReader reader)
    {
      // ReadFieldHeader also sets FieldNumber and WireType, which the switch and the later calls
      // rely on.
      while (reader.ReadFieldHeader() > 0)
        switch (reader.FieldNumber)
        {
            case 1:
                this.name = reader.ReadString();
              continue;
            case 2:
                this.playerid = reader.ReadUInt32();
              continue;
            case 3:
                this.user_name = reader.ReadString();
              continue;
            case 4:
                this.level = reader.ReadUInt32();
              continue;
            case 5:
                this.offline_time = reader.ReadUInt32();
              continue;
            case 6:
                this.contribution = reader.ReadUInt32();
              continue;
            case 7:
                this.contribution_day = reader.ReadUInt32();
              continue;
            case 8:
                this.fighting_capacity = reader.ReadUInt32();
              continue;
            case 9:
                this.guild_level = reader.ReadUInt32();
              continue;
            case 10:
                this.tank_type = reader.ReadUInt32();
              continue;
            case 11:
                this.deadline = reader.ReadUInt32();
              continue;
            case 12:
                this.score = reader.ReadUInt32();
              continue;
            case 13:
                this.viplevel = reader.ReadUInt32();
              continue;

          // An unknown tag number is consumed by SkipField according to its wire type. break
          // leaves only the switch, so the while loop goes on to the next header instead of
          // stopping.
          default:
            reader.SkipField();
            break;
        }
    }

      /// <summary>
      /// Emits fields in ascending tag order, each as WriteFieldHeader followed by its value. A
      /// string equal to String.Empty or a uint equal to 0 is left out entirely, and Read
      /// reproduces it by keeping the field initialiser. For example, a member with playerid 7 and
      /// every other field at its default writes only tag 2: header byte 0x10, then 0x07.
      /// </summary>
      public override void Write(ProtoBuf.ProtoWriter writer)
    {
        if (name != global::System.String.Empty)
        {
            // WireType.String means length-delimited, so the header for tag 1 is the byte 0x0A,
            // that is (1 << 3) | 2, followed by the UTF-8 byte length and the bytes themselves.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(name, writer);
        }
        // A playerid of 0 cannot be told apart from an absent one: it is not written, and the
        // receiver keeps its initial 0.
        if (playerid != default(uint))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteUInt32(playerid, writer);
        }
        if (user_name != global::System.String.Empty)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(user_name, writer);
        }
        if (level != default(uint))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteUInt32(level, writer);
        }
        if (offline_time != default(uint))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteUInt32(offline_time, writer);
        }
        if (contribution != default(uint))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteUInt32(contribution, writer);
        }
        if (contribution_day != default(uint))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteUInt32(contribution_day, writer);
        }
        if (fighting_capacity != default(uint))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteUInt32(fighting_capacity, writer);
        }
        if (guild_level != default(uint))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteUInt32(guild_level, writer);
        }
        if (tank_type != default(uint))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteUInt32(tank_type, writer);
        }
        if (deadline != default(uint))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(11, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteUInt32(deadline, writer);
        }
        if (score != default(uint))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(12, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteUInt32(score, writer);
        }
        if (viplevel != default(uint))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(13, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteUInt32(viplevel, writer);
        }
    }

    }
    

    /// <summary>
    /// Full guild record: scalar settings, two repeated GuildMember lists (member under tag 8,
    /// apply under tag 9), a repeated uint list deny_id under tag 12, and further uint counters.
    /// Tags 6 and 7 have no field here.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GuildData")]
    public class GuildData : ProtoBuf.Net.Msg
    {
        public GuildData()
        {
            _MsgId = (uint)4099397758;
        }

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string name = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"flag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint flag = default(uint);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint rank = default(uint);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"free_join", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint free_join = default(uint);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"president", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint president = default(uint);
      /// <summary>
      /// The list fields are readonly and created at construction, so Read appends into them and
      /// Write iterates them directly. An instance reused for a second Read accumulates entries
      /// unless its lists are cleared first.
      /// </summary>
      [global::ProtoBuf.ProtoMember(8, Name=@"member", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public readonly global::System.Collections.Generic.List<GuildMember> member = new global::System.Collections.Generic.List<GuildMember>();
      [global::ProtoBuf.ProtoMember(9, Name=@"apply", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public readonly global::System.Collections.Generic.List<GuildMember> apply = new global::System.Collections.Generic.List<GuildMember>();
      [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
      [DefaultValue("")]
      public string info = "";
      [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [DefaultValue(default(uint))]
      public uint score = default(uint);
      /// <summary>
      /// deny_id is declared without IsPacked and Write emits it unpacked, one tag-12 varint per
      /// element; Read accepts both the unpacked and the packed form.
      /// </summary>
      [global::ProtoBuf.ProtoMember(12, Name=@"deny_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public readonly global::System.Collections.Generic.List<uint> deny_id = new global::System.Collections.Generic.List<uint>();
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"money", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [DefaultValue(default(uint))]
    public uint money = default(uint);
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"score_in_rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [DefaultValue(default(uint))]
    public uint score_in_rank = default(uint);
    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"cur_season_rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [DefaultValue(default(uint))]
    public uint cur_season_rank = default(uint);

    /// <summary>
    /// Uses the same header loop as GuildMember.Read, plus handling for repeated and nested fields.
    /// Tags 6 and 7 fall into the default branch and are skipped.
    /// </summary>
    public override void Read(ProtoBuf.ProtoReader reader)
    {
      while (reader.ReadFieldHeader() > 0)
        switch (reader.FieldNumber)
        {
            case 1:
                this.name = reader.ReadString();
              continue;
            case 2:
                this.flag = reader.ReadUInt32();
              continue;
            case 3:
                this.rank = reader.ReadUInt32();
              continue;
            case 4:
                this.free_join = reader.ReadUInt32();
              continue;
            case 5:
                this.president = reader.ReadUInt32();
              continue;
            case 8:
                {
                    // Remembers tag 8 so the do/while can keep consuming adjacent entries of the
                    // same field without going back through the outer switch.
                    int num = reader.FieldNumber;
                    // TryReadFieldHeader advances only when the next header carries the same tag.
                    // Three members in a row are therefore read in one pass of this loop, while a
                    // member list interrupted by another field re-enters case 8 later and still
                    // appends.
                    do
                    {
                        // StartSubItem reads the length prefix and limits the reader to that many
                        // bytes, so the nested GuildMember.Read reaches end-of-input when the
                        // member's bytes run out. EndSubItem then restores the outer limit.
                        // Without this pair, the member's Read would consume the rest of the
                        // guild.
                        ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                        GuildMember msg = new GuildMember();
                        msg.Read(reader);
                        this.member.Add(msg);
                        ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    }
                    while (reader.TryReadFieldHeader(num));
                }
              continue;
            case 9:
                {
                    // Applicant records share the GuildMember layout and are read the same way,
                    // but into apply instead of member.
                    int num = reader.FieldNumber;
                    do
                    {
                        ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                        GuildMember msg = new GuildMember();
                        msg.Read(reader);
                        this.apply.Add(msg);
                        ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    }
                    while (reader.TryReadFieldHeader(num));
                }
              continue;
            case 10:
                this.info = reader.ReadString();
              continue;
            case 11:
                this.score = reader.ReadUInt32();
              continue;
            case 12:
                // Tag 12 is accepted in both protobuf encodings. Wire type String means a packed
                // block: a length followed by back-to-back varints. Any other wire type means one
                // varint per header. Example: ids 5 and 300 in packed form arrive as header 0x62,
                // length 3, then 05 AC 02.
                if (reader.WireType == ProtoBuf.WireType.String)
                {
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                    // HasSubValue stays true while bytes remain inside the packed block, so the
                    // loop reads exactly the varints covered by the length prefix.
                    while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, reader))
                        this.deny_id.Add(reader.ReadUInt32());
                    ProtoBuf.ProtoReader.EndSubItem(token, reader);
                }
                else
                {
                    // Unpacked form: the header already read by the outer loop announced the first
                    // value, and further values follow only while the next header is again tag 12
                    // with varint wire type (byte 0x60).
                    int num = reader.FieldNumber;
                    do
                    {
                        this.deny_id.Add(reader.ReadUInt32());
                    }
                    while (reader.TryReadFieldHeader(num));
                }
              continue;
            case 13:
                this.money = reader.ReadUInt32();
              continue;
            case 14:
                this.score_in_rank = reader.ReadUInt32();
              continue;
            case 15:
                this.cur_season_rank = reader.ReadUInt32();
              continue;

          // Any tag not listed above, including 6 and 7, is skipped here and the loop continues.
          default:
            reader.SkipField();
            break;
        }
    }

      /// <summary>
      /// Writes in tag order. member, apply and deny_id write one header per element and nothing at
      /// all when empty, so an empty list and a missing one look the same on the wire.
      /// </summary>
      public override void Write(ProtoBuf.ProtoWriter writer)
    {
        if (name != global::System.String.Empty)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(name, writer);
        }
        if (flag != default(uint))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteUInt32(flag, writer);
        }
        if (rank != default(uint))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteUInt32(rank, writer);
        }
        if (free_join != default(uint))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteUInt32(free_join, writer);
        }
        if (president != default(uint))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteUInt32(president, writer);
        }
        if (member != null)
        {
            global::System.Collections.Generic.List<GuildMember> l = member;
            foreach (GuildMember m1 in l)
            {
                // Each element gets its own tag-8 header with wire type String. StartSubItem and
                // EndSubItem bracket the member's bytes so the writer can emit their length prefix
                // around what m1.Write produces.
                ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.String, writer);
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(m1, writer);
                m1.Write(writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        if (apply != null)
        {
            global::System.Collections.Generic.List<GuildMember> l = apply;
            foreach (GuildMember m1 in l)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.String, writer);
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(m1, writer);
                m1.Write(writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        if (info != global::System.String.Empty)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(info, writer);
        }
        if (score != default(uint))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(11, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteUInt32(score, writer);
        }
        if (deny_id != null)
        {
            global::System.Collections.Generic.List<uint> l = deny_id;
            foreach (uint m1 in l)
            {
                // deny_id goes out unpacked, as header 0x60 plus one varint per id, which the
                // non-String branch of Read consumes.
                ProtoBuf.ProtoWriter.WriteFieldHeader(12, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteUInt32(m1, writer);
            }
        }
        if (money != default(uint))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(13, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteUInt32(money, writer);
        }
        if (score_in_rank != default(uint))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(14, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteUInt32(score_in_rank, writer);
        }
        if (cur_season_rank != default(uint))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(15, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteUInt32(cur_season_rank, writer);
        }
    }

    }
    

    /// <summary>
    /// Compact guild record with eleven optional fields (three strings, eight uints) and no nested
    /// messages; GuildRankList uses it as the element type of top_list. Its tag numbers differ from
    /// GuildData for fields with the same name, for example info is 5 here but 10 there, so one
    /// cannot be decoded as the other.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GuildSummary")]
    public class GuildSummary : ProtoBuf.Net.Msg
    {
        public GuildSummary()
        {
            _MsgId = (uint)2099104897;
        }

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string name = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"flag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint flag = default(uint);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint rank = default(uint);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"free_join", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint free_join = default(uint);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string info = "";
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint score = default(uint);
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"all_member", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint all_member = default(uint);
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"online_member", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint online_member = default(uint);
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"president_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string president_name = "";
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"president_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint president_level = default(uint);
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"cur_season_rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint cur_season_rank = default(uint);

    /// <summary>
    /// Flat version of the header loop: every case is a single string or varint, and tags above 11
    /// are skipped.
    /// </summary>
    public override void Read(ProtoBuf.ProtoReader reader)
    {
      while (reader.ReadFieldHeader() > 0)
        switch (reader.FieldNumber)
        {
            case 1:
                this.name = reader.ReadString();
              continue;
            case 2:
                this.flag = reader.ReadUInt32();
              continue;
            case 3:
                this.rank = reader.ReadUInt32();
              continue;
            case 4:
                this.free_join = reader.ReadUInt32();
              continue;
            case 5:
                this.info = reader.ReadString();
              continue;
            case 6:
                this.score = reader.ReadUInt32();
              continue;
            case 7:
                this.all_member = reader.ReadUInt32();
              continue;
            case 8:
                this.online_member = reader.ReadUInt32();
              continue;
            case 9:
                this.president_name = reader.ReadString();
              continue;
            case 10:
                this.president_level = reader.ReadUInt32();
              continue;
            case 11:
                this.cur_season_rank = reader.ReadUInt32();
              continue;

          default:
            reader.SkipField();
            break;
        }
    }

      /// <summary>
      /// A summary whose fields are all empty or 0 writes nothing, which gives a zero-length
      /// sub-item when it sits inside top_list.
      /// </summary>
      public override void Write(ProtoBuf.ProtoWriter writer)
    {
        if (name != global::System.String.Empty)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(name, writer);
        }
        if (flag != default(uint))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteUInt32(flag, writer);
        }
        if (rank != default(uint))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteUInt32(rank, writer);
        }
        if (free_join != default(uint))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteUInt32(free_join, writer);
        }
        if (info != global::System.String.Empty)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(info, writer);
        }
        if (score != default(uint))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteUInt32(score, writer);
        }
        if (all_member != default(uint))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteUInt32(all_member, writer);
        }
        if (online_member != default(uint))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteUInt32(online_member, writer);
        }
        if (president_name != global::System.String.Empty)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(president_name, writer);
        }
        if (president_level != default(uint))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteUInt32(president_level, writer);
        }
        if (cur_season_rank != default(uint))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(11, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteUInt32(cur_season_rank, writer);
        }
    }

    }
    

    /// <summary>
    /// Two-field record, max_score and number, used as the element type of
    /// GuildRankList.range_data.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GuildRankRange")]
    public class GuildRankRange : ProtoBuf.Net.Msg
    {
        public GuildRankRange()
        {
            _MsgId = (uint)1401453828;
        }

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"max_score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint max_score = default(uint);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"number", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint number = default(uint);

    public override void Read(ProtoBuf.ProtoReader reader)
    {
      while (reader.ReadFieldHeader() > 0)
        switch (reader.FieldNumber)
        {
            case 1:
                this.max_score = reader.ReadUInt32();
              continue;
            case 2:
                this.number = reader.ReadUInt32();
              continue;

          default:
            reader.SkipField();
            break;
        }
    }

      /// <summary>
      /// With both fields at 0 nothing is emitted. With max_score 1000 and number 3 the output is
      /// 08 E8 07 10 03.
      /// </summary>
      public override void Write(ProtoBuf.ProtoWriter writer)
    {
        if (max_score != default(uint))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteUInt32(max_score, writer);
        }
        if (number != default(uint))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteUInt32(number, writer);
        }
    }

    }
    

    /// <summary>
    /// Carries only two repeated nested lists and no scalars: top_list of GuildSummary under tag 1
    /// and range_data of GuildRankRange under tag 2.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GuildRankList")]
    public class GuildRankList : ProtoBuf.Net.Msg
    {
        public GuildRankList()
        {
            _MsgId = (uint)4051900519;
        }

      [global::ProtoBuf.ProtoMember(1, Name=@"top_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public readonly global::System.Collections.Generic.List<GuildSummary> top_list = new global::System.Collections.Generic.List<GuildSummary>();
      [global::ProtoBuf.ProtoMember(2, Name=@"range_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public readonly global::System.Collections.Generic.List<GuildRankRange> range_data = new global::System.Collections.Generic.List<GuildRankRange>();

    /// <summary>
    /// Each list case reads a run of same-tag sub-items, calling StartSubItem, the element's own
    /// Read and EndSubItem for each, and appends to the readonly list, so elements keep their wire
    /// order.
    /// </summary>
    public override void Read(ProtoBuf.ProtoReader reader)
    {
      while (reader.ReadFieldHeader() > 0)
        switch (reader.FieldNumber)
        {
            case 1:
                {
                    int num = reader.FieldNumber;
                    do
                    {
                        ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                        // A fresh GuildSummary is created per entry, so entries never share state.
                        // Its constructor also stamps _MsgId, but that id is not part of what
                        // Write puts inside the sub-item.
                        GuildSummary msg = new GuildSummary();
                        msg.Read(reader);
                        this.top_list.Add(msg);
                        ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    }
                    while (reader.TryReadFieldHeader(num));
                }
              continue;
            case 2:
                {
                    int num = reader.FieldNumber;
                    do
                    {
                        ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                        GuildRankRange msg = new GuildRankRange();
                        msg.Read(reader);
                        this.range_data.Add(msg);
                        ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    }
                    while (reader.TryReadFieldHeader(num));
                }
              continue;

          default:
            reader.SkipField();
            break;
        }
    }

      /// <summary>
      /// All top_list entries are written before any range_data entry. Read does not depend on this
      /// order because it dispatches by tag.
      /// </summary>
      public override void Write(ProtoBuf.ProtoWriter writer)
    {
        if (top_list != null)
        {
            global::System.Collections.Generic.List<GuildSummary> l = top_list;
            foreach (GuildSummary m1 in l)
            {
                // Header byte 0x0A (tag 1, wire type String) is repeated before every summary.
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(m1, writer);
                m1.Write(writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        if (range_data != null)
        {
            global::System.Collections.Generic.List<GuildRankRange> l = range_data;
            foreach (GuildRankRange m1 in l)
            {
                // Header byte 0x12 precedes each range, so a list of three ranges produces three
                // headers.
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(m1, writer);
                m1.Write(writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
    }

    }
    

    /// <summary>
    /// Request wrapper holding a single optional GuildData under tag 1; guild stays null when that
    /// field is absent from the input.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgRequestCreateGuild")]
    public class MsgRequestCreateGuild : ProtoBuf.Net.Msg
    {
        public MsgRequestCreateGuild()
        {
            _MsgId = (uint)1728953161;
        }

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"guild", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public GuildData guild = null;

    public override void Read(ProtoBuf.ProtoReader reader)
    {
      while (reader.ReadFieldHeader() > 0)
        switch (reader.FieldNumber)
        {
            case 1:
            {
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                // If tag 1 appears more than once, the later sub-item is read into the same
                // GuildData rather than a fresh one. Its scalars are overwritten and its member,
                // apply and deny_id lists grow, which matches protobuf's merge rule for embedded
                // messages.
                if (guild == null)
                    this.guild = new GuildData();
                this.guild.Read(reader);
                ProtoBuf.ProtoReader.EndSubItem(token, reader);
            }
              continue;

          default:
            reader.SkipField();
            break;
        }
    }

      /// <summary>
      /// A null guild writes nothing, so the receiver's Read leaves guild null. A non-null
      /// GuildData with every field at its default still writes header 0x0A with length 0, and the
      /// receiver turns that into a new, empty GuildData.
      /// </summary>
      public override void Write(ProtoBuf.ProtoWriter writer)
    {
        if (guild != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(guild, writer);
            guild.Write(writer);
            ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
    }

    }
    
    #endregion
}
