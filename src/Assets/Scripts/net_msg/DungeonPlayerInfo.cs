/*
 * Defines a 31-field protobuf message with hand-written Read and Write methods, a class that
 * registers it with a MsgFactory, and a helper that copies or merges two instances. Each field's
 * initializer is also its "absent" marker: Write sends only fields that differ from it, and Read
 * assigns only the fields that arrive, so an omitted field keeps its initial value. Nested
 * TankData and TimeData values go through their own Read/Write methods and through TankDataHelper
 * and TimeDataHelper. Copy makes dest a full copy of src, while Merge takes from src only the
 * scalar fields that are not at their marker.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Net;


namespace game_common.net_msg
{
    /// <summary>
    /// Holds no state. Its one job is the static Register, which passes DungeonPlayerInfo to the
    /// given factory through RegCreator.
    /// </summary>
    public class DungeonData_register {
        public DungeonData_register() {}
        public static void Register(MsgFactory factory)
        {
            factory.RegCreator<DungeonPlayerInfo>();
        }
    }
    /// <summary>
    /// Keep each ProtoMember number and DataFormat in step with the matching case label in Read and
    /// the WriteFieldHeader call in Write, because those two methods encode the fields by hand.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"DungeonPlayerInfo")]
    public class DungeonPlayerInfo : global::ProtoBuf.Net.Msg
    {
        public DungeonPlayerInfo()
        {
            // Every new instance gets this fixed _MsgId, inherited from Msg. MsgEnrollToMatch and
            // MsgEnterOrNotToMatch each set a different one in the same way.
            this._MsgId = 186253294;
        }
        /// <summary>
        /// Unsigned fields start at 0, and 0 is the value that Write skips and Merge ignores. So a
        /// real 0 is never put on the wire, and Merge cannot use it to overwrite a nonzero value in
        /// dest.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"player_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint player_id = default(uint);

        /// <summary>
        /// Null means absent: Write omits field 2 and Merge leaves dest's instance alone. Read
        /// creates the TankData the first time field 2 appears and reads any later occurrence into
        /// that same object.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"tankdata", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public TankData tankdata = null;

        /// <summary>
        /// The reference is readonly, so the list always exists. Read appends to it, Copy and Merge
        /// clear and refill it, and Write sends each element under its own field-3 header rather
        /// than as one packed block.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, Name = @"buf_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public readonly List<uint> buf_type = new List<uint>();

        /// <summary>
        /// Floats use -1 as the absent marker. Write sends them as 4-byte Fixed32 values only when
        /// they are not -1, and an unsent value reads back as the initializer -1, so -1 survives a
        /// round trip without ever being on the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"pos_x", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue((float)-1)]
        public float pos_x = (float)-1;

        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"pos_z", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue((float)-1)]
        public float pos_z = (float)-1;

        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"face_x", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue((float)-1)]
        public float face_x = (float)-1;

        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"face_z", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue((float)-1)]
        public float face_z = (float)-1;

        /// <summary>
        /// The signed fields 8 to 14 also use -1 as their marker, and 0 is an ordinary value that
        /// does get sent. Under TwosComplement, a negative int32 other than -1 is written as a
        /// ten-byte varint.
        /// </summary>
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"born_place", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue((int)-1)]
        public int born_place = (int)-1;

        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue((int)-1)]
        public int hp = (int)-1;

        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue((int)-1)]
        public int state = (int)-1;

        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"gold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue((int)-1)]
        public int gold = (int)-1;

        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name = @"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue((int)-1)]
        public int score = (int)-1;

        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name = @"coin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue((int)-1)]
        public int coin = (int)-1;

        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name = @"energy", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue((int)-1)]
        public int energy = (int)-1;

        /// <summary>
        /// The empty string is the absent marker. Write and Merge compare by value with !=, so any
        /// zero-length string is treated as absent.
        /// </summary>
        [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string name = string.Empty;

        [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name = @"destroy_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint destroy_count = default(uint);

        [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name = @"dead_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint dead_count = default(uint);

        [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name = @"add_score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint add_score = default(uint);

        [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name = @"add_gold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint add_gold = default(uint);

        [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name = @"add_coin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint add_coin = default(uint);

        [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name = @"add_energy", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint add_energy = default(uint);

        [global::ProtoBuf.ProtoMember(22, IsRequired = false, Name = @"fire_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint fire_count = default(uint);

        [global::ProtoBuf.ProtoMember(23, IsRequired = false, Name = @"hit_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint hit_count = default(uint);

        [global::ProtoBuf.ProtoMember(24, IsRequired = false, Name = @"hit_rate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint hit_rate = default(uint);

        [global::ProtoBuf.ProtoMember(25, IsRequired = false, Name = @"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint exp = default(uint);

        [global::ProtoBuf.ProtoMember(26, IsRequired = false, Name = @"controll_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint controll_id = default(uint);

        [global::ProtoBuf.ProtoMember(27, IsRequired = false, Name = @"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint level = default(uint);

        [global::ProtoBuf.ProtoMember(28, IsRequired = false, Name = @"damagesum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint damagesum = default(uint);

        [global::ProtoBuf.ProtoMember(29, IsRequired = false, Name = @"hitman_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint hitman_id = default(uint);

        [global::ProtoBuf.ProtoMember(30, IsRequired = false, Name = @"camp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint camp = default(uint);

        /// <summary>
        /// Repeated nested messages: each element is its own length-delimited TimeData block. Copy
        /// and Merge fill dest with new TimeData objects rather than src's own.
        /// </summary>
        [global::ProtoBuf.ProtoMember(31, Name = @"bagdata", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public readonly List<TimeData> bagdata = new List<TimeData>();

        /// <summary>
        /// Reads one header after another until ReadFieldHeader returns 0, which marks the end of
        /// the current message or sub-item, and dispatches on the field number. Fields that do not
        /// appear keep their current values, and list fields are appended to. Reading into a reused
        /// instance therefore mixes in its old contents, while a fresh instance ends up with
        /// initializer values for everything missing.
        /// </summary>
        public override void Read(ProtoReader reader)
        {
            int field = 0;
            while ((field = reader.ReadFieldHeader()) > 0)
            {
                switch (field)
                {
                    case 1:
                        player_id = reader.ReadUInt32();
                        break;
                    case 2:
                        // StartSubItem limits the reader to this length-delimited block, so
                        // TankData.Read stops at its end. EndSubItem must follow to restore the
                        // outer limit before the loop reads the next header.
                        ProtoBuf.SubItemToken token_tankdata = ProtoBuf.ProtoReader.StartSubItem(reader);
                        // A second field 2 in the stream is read into the existing TankData
                        // instead of replacing it, so repeated occurrences of the nested message
                        // merge.
                        if (tankdata == null)
                            tankdata = new TankData();
                        tankdata.Read(reader);
                        ProtoBuf.ProtoReader.EndSubItem(token_tankdata, reader);
                        break;
                    case 3:
                        // Field 3 can arrive unpacked (one varint after each header) or packed
                        // (one length-delimited block with wire type String). Both forms are
                        // accepted, and they can be mixed within one stream.
                        if (reader.WireType != global::ProtoBuf.WireType.String)
                        {
                            int field_buf_type = reader.FieldNumber;
                            // The first value belongs to the header the switch has just read.
                            // TryReadFieldHeader then consumes the next header only if it is also
                            // field 3, so an unpacked run of 5, 7, 9 is read in one pass and the
                            // loop stops at the first different field.
                            do buf_type.Add(reader.ReadUInt32());
                            while (reader.TryReadFieldHeader(field_buf_type));
                        }
                        else
                        {
                            // Values inside a packed block carry no headers, so HasSubValue keeps
                            // reading varints until the block's length is used up.
                            ProtoBuf.SubItemToken token_buf_type = ProtoBuf.ProtoReader.StartSubItem(reader);
                            while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, reader)) buf_type.Add(reader.ReadUInt32());
                            ProtoBuf.ProtoReader.EndSubItem(token_buf_type, reader);
                        }
                        break;
                    case 4:
                        // ReadSingle reads the 4-byte float that Write sent with WireType.Fixed32.
                        pos_x = reader.ReadSingle();
                        break;
                    case 5:
                        pos_z = reader.ReadSingle();
                        break;
                    case 6:
                        face_x = reader.ReadSingle();
                        break;
                    case 7:
                        face_z = reader.ReadSingle();
                        break;
                    case 8:
                        born_place = reader.ReadInt32();
                        break;
                    case 9:
                        hp = reader.ReadInt32();
                        break;
                    case 10:
                        state = reader.ReadInt32();
                        break;
                    case 11:
                        gold = reader.ReadInt32();
                        break;
                    case 12:
                        score = reader.ReadInt32();
                        break;
                    case 13:
                        coin = reader.ReadInt32();
                        break;
                    case 14:
                        energy = reader.ReadInt32();
                        break;
                    case 15:
                        name = reader.ReadString();
                        break;
                    case 16:
                        destroy_count = reader.ReadUInt32();
                        break;
                    case 17:
                        dead_count = reader.ReadUInt32();
                        break;
                    case 18:
                        add_score = reader.ReadUInt32();
                        break;
                    case 19:
                        add_gold = reader.ReadUInt32();
                        break;
                    case 20:
                        add_coin = reader.ReadUInt32();
                        break;
                    case 21:
                        add_energy = reader.ReadUInt32();
                        break;
                    case 22:
                        fire_count = reader.ReadUInt32();
                        break;
                    case 23:
                        hit_count = reader.ReadUInt32();
                        break;
                    case 24:
                        hit_rate = reader.ReadUInt32();
                        break;
                    case 25:
                        exp = reader.ReadUInt32();
                        break;
                    case 26:
                        controll_id = reader.ReadUInt32();
                        break;
                    case 27:
                        level = reader.ReadUInt32();
                        break;
                    case 28:
                        damagesum = reader.ReadUInt32();
                        break;
                    case 29:
                        hitman_id = reader.ReadUInt32();
                        break;
                    case 30:
                        camp = reader.ReadUInt32();
                        break;
                    case 31:
                        // Consecutive field-31 entries are read in one loop, as with unpacked
                        // field 3. TimeData is a message, so there is no packed form to handle.
                        int field_bagdata = reader.FieldNumber;
                        do
                        {
                            // Each element gets its own sub-item limit, so TimeData.Read cannot
                            // run into the next element.
                            ProtoBuf.SubItemToken token_bagdata = ProtoBuf.ProtoReader.StartSubItem(reader);
                            // Each occurrence creates a new TimeData that is appended as a
                            // separate item, unlike tankdata, whose occurrences merge into one
                            // object.
                            TimeData temp_bagdata = new TimeData();
                            temp_bagdata.Read(reader);
                            bagdata.Add(temp_bagdata);
                            ProtoBuf.ProtoReader.EndSubItem(token_bagdata, reader);
                        }
                        while (reader.TryReadFieldHeader(field_bagdata));
                        break;
                    // Unknown field numbers are skipped according to their wire type, so a sender
                    // that adds extra fields does not break this reader.
                    default:
                        reader.SkipField();
                        break;
                }
            }
        }
        /// <summary>
        /// Writes the fields in ascending number order, each guarded by the same marker its
        /// initializer sets, so a default-constructed instance writes no bytes. If you change an
        /// initializer, change its DefaultValue attribute, this guard and the matching test in
        /// Merge together; otherwise values will be dropped or sent needlessly.
        /// </summary>
        public override void Write(ProtoWriter writer)
        {
            // WriteFieldHeader fixes the wire type that the next write call must match. All the
            // integer fields here use Variant.
            if (player_id != (uint)0)
            {
                ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
                ProtoWriter.WriteUInt32(player_id, writer);
            }
            // StartSubItem reserves the length prefix, and EndSubItem fills it in once
            // TankData.Write has produced its bytes, so the two calls must bracket that write.
            if (tankdata != null)
            {
                ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                ProtoBuf.SubItemToken token_tankdata = ProtoWriter.StartSubItem(tankdata, writer);
                tankdata.Write(writer);
                ProtoBuf.ProtoWriter.EndSubItem(token_tankdata, writer);
            }
            // An empty list writes nothing. Otherwise each element gets its own field-3 header, so
            // 5, 7, 9 becomes three header-plus-varint pairs, the unpacked form that Read handles
            // in its first branch.
            if (buf_type != null)
            {
                uint[] arr = buf_type.ToArray();
                for (int i = 0; i < arr.Length; ++i)
                {
                    ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
                    uint val = arr[i];
                    ProtoWriter.WriteUInt32(val, writer);
                }
            }
            // The comparison with -1 is exact, so any other float, including NaN, is written.
            if (pos_x != (float)-1)
            {
                ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Fixed32, writer);
                ProtoWriter.WriteSingle(pos_x, writer);
            }
            if (pos_z != (float)-1)
            {
                ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Fixed32, writer);
                ProtoWriter.WriteSingle(pos_z, writer);
            }
            if (face_x != (float)-1)
            {
                ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Fixed32, writer);
                ProtoWriter.WriteSingle(face_x, writer);
            }
            if (face_z != (float)-1)
            {
                ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Fixed32, writer);
                ProtoWriter.WriteSingle(face_z, writer);
            }
            // The signed fields are written as varints and skipped at -1, so 0 is transmitted
            // here, unlike in the unsigned fields below.
            if (born_place != (int)-1)
            {
                ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, writer);
                ProtoWriter.WriteInt32(born_place, writer);
            }
            if (hp != (int)-1)
            {
                ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Variant, writer);
                ProtoWriter.WriteInt32(hp, writer);
            }
            if (state != (int)-1)
            {
                ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.Variant, writer);
                ProtoWriter.WriteInt32(state, writer);
            }
            if (gold != (int)-1)
            {
                ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.Variant, writer);
                ProtoWriter.WriteInt32(gold, writer);
            }
            if (score != (int)-1)
            {
                ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.Variant, writer);
                ProtoWriter.WriteInt32(score, writer);
            }
            if (coin != (int)-1)
            {
                ProtoWriter.WriteFieldHeader(13, global::ProtoBuf.WireType.Variant, writer);
                ProtoWriter.WriteInt32(coin, writer);
            }
            if (energy != (int)-1)
            {
                ProtoWriter.WriteFieldHeader(14, global::ProtoBuf.WireType.Variant, writer);
                ProtoWriter.WriteInt32(energy, writer);
            }
            if (name != string.Empty)
            {
                ProtoWriter.WriteFieldHeader(15, global::ProtoBuf.WireType.String, writer);
                ProtoWriter.WriteString(name, writer);
            }
            if (destroy_count != (uint)0)
            {
                ProtoWriter.WriteFieldHeader(16, global::ProtoBuf.WireType.Variant, writer);
                ProtoWriter.WriteUInt32(destroy_count, writer);
            }
            if (dead_count != (uint)0)
            {
                ProtoWriter.WriteFieldHeader(17, global::ProtoBuf.WireType.Variant, writer);
                ProtoWriter.WriteUInt32(dead_count, writer);
            }
            if (add_score != (uint)0)
            {
                ProtoWriter.WriteFieldHeader(18, global::ProtoBuf.WireType.Variant, writer);
                ProtoWriter.WriteUInt32(add_score, writer);
            }
            if (add_gold != (uint)0)
            {
                ProtoWriter.WriteFieldHeader(19, global::ProtoBuf.WireType.Variant, writer);
                ProtoWriter.WriteUInt32(add_gold, writer);
            }
            if (add_coin != (uint)0)
            {
                ProtoWriter.WriteFieldHeader(20, global::ProtoBuf.WireType.Variant, writer);
                ProtoWriter.WriteUInt32(add_coin, writer);
            }
            if (add_energy != (uint)0)
            {
                ProtoWriter.WriteFieldHeader(21, global::ProtoBuf.WireType.Variant, writer);
                ProtoWriter.WriteUInt32(add_energy, writer);
            }
            if (fire_count != (uint)0)
            {
                ProtoWriter.WriteFieldHeader(22, global::ProtoBuf.WireType.Variant, writer);
                ProtoWriter.WriteUInt32(fire_count, writer);
            }
            if (hit_count != (uint)0)
            {
                ProtoWriter.WriteFieldHeader(23, global::ProtoBuf.WireType.Variant, writer);
                ProtoWriter.WriteUInt32(hit_count, writer);
            }
            if (hit_rate != (uint)0)
            {
                ProtoWriter.WriteFieldHeader(24, global::ProtoBuf.WireType.Variant, writer);
                ProtoWriter.WriteUInt32(hit_rate, writer);
            }
            if (exp != (uint)0)
            {
                ProtoWriter.WriteFieldHeader(25, global::ProtoBuf.WireType.Variant, writer);
                ProtoWriter.WriteUInt32(exp, writer);
            }
            if (controll_id != (uint)0)
            {
                ProtoWriter.WriteFieldHeader(26, global::ProtoBuf.WireType.Variant, writer);
                ProtoWriter.WriteUInt32(controll_id, writer);
            }
            if (level != (uint)0)
            {
                ProtoWriter.WriteFieldHeader(27, global::ProtoBuf.WireType.Variant, writer);
                ProtoWriter.WriteUInt32(level, writer);
            }
            if (damagesum != (uint)0)
            {
                ProtoWriter.WriteFieldHeader(28, global::ProtoBuf.WireType.Variant, writer);
                ProtoWriter.WriteUInt32(damagesum, writer);
            }
            if (hitman_id != (uint)0)
            {
                ProtoWriter.WriteFieldHeader(29, global::ProtoBuf.WireType.Variant, writer);
                ProtoWriter.WriteUInt32(hitman_id, writer);
            }
            if (camp != (uint)0)
            {
                ProtoWriter.WriteFieldHeader(30, global::ProtoBuf.WireType.Variant, writer);
                ProtoWriter.WriteUInt32(camp, writer);
            }
            // Each TimeData is written as its own length-delimited field-31 block, matching the
            // per-element loop in Read. An empty list writes nothing.
            if (bagdata != null)
            {
                TimeData[] arr = bagdata.ToArray();
                for (int i = 0; i < arr.Length; ++i)
                {
                    ProtoWriter.WriteFieldHeader(31, global::ProtoBuf.WireType.String, writer);
                    TimeData val = arr[i];
                    ProtoBuf.SubItemToken token_bagdata = ProtoWriter.StartSubItem(val, writer);
                    val.Write(writer);
                    ProtoBuf.ProtoWriter.EndSubItem(token_bagdata, writer);
                }
            }
        }
    }
    /// <summary>
    /// Static helpers that move values between two existing DungeonPlayerInfo objects. Neither
    /// creates the top-level objects, and both dereference dest and src without checking them, so
    /// both must be non-null.
    /// </summary>
    public class DungeonPlayerInfoHelper
    {
        public DungeonPlayerInfoHelper() {}
        /// <summary>
        /// Makes dest a copy of src. Every scalar is assigned unconditionally, including the absent
        /// markers, nested values go through their own helpers, and both lists are cleared and
        /// refilled. dest and src must be different objects, because clearing dest.buf_type would
        /// otherwise empty the very list about to be copied from.
        /// </summary>
        public static void Copy(DungeonPlayerInfo dest, DungeonPlayerInfo src)
        {
            dest.player_id = src.player_id;
            // A null src.tankdata makes dest's null too. Otherwise dest's existing TankData, or a
            // new one when dest has none, is the target handed to TankDataHelper.Copy.
            if (src.tankdata == null)
            {
                dest.tankdata = null;
            }
            else
            {
                if (dest.tankdata == null)
                    dest.tankdata = new TankData();
                TankDataHelper.Copy(dest.tankdata, src.tankdata);
            }
            dest.buf_type.Clear();
            foreach (uint e in src.buf_type)
                dest.buf_type.Add(e);
            dest.pos_x = src.pos_x;
            dest.pos_z = src.pos_z;
            dest.face_x = src.face_x;
            dest.face_z = src.face_z;
            dest.born_place = src.born_place;
            dest.hp = src.hp;
            dest.state = src.state;
            dest.gold = src.gold;
            dest.score = src.score;
            dest.coin = src.coin;
            dest.energy = src.energy;
            // Strings are immutable, so sharing the reference is enough.
            dest.name = src.name;
            dest.destroy_count = src.destroy_count;
            dest.dead_count = src.dead_count;
            dest.add_score = src.add_score;
            dest.add_gold = src.add_gold;
            dest.add_coin = src.add_coin;
            dest.add_energy = src.add_energy;
            dest.fire_count = src.fire_count;
            dest.hit_count = src.hit_count;
            dest.hit_rate = src.hit_rate;
            dest.exp = src.exp;
            dest.controll_id = src.controll_id;
            dest.level = src.level;
            dest.damagesum = src.damagesum;
            dest.hitman_id = src.hitman_id;
            dest.camp = src.camp;
            // dest receives new TimeData objects, each filled from the matching src element by
            // TimeDataHelper.Copy, rather than references to src's own elements.
            dest.bagdata.Clear();
            foreach (TimeData e in src.bagdata)
            {
                TimeData temp_bagdata = new TimeData();
                TimeDataHelper.Copy(temp_bagdata, e);
                dest.bagdata.Add(temp_bagdata);
            }
        }

        /// <summary>
        /// Overlays src onto dest: each scalar is taken from src only when src's value differs from
        /// that field's marker, so src works as a partial update. For example, with dest.hp = 50,
        /// src.hp = -1 leaves 50 and src.hp = 0 sets 0. With dest.level = 4, src.level = 0 leaves
        /// 4, because 0 is the marker for unsigned fields.
        /// </summary>
        public static void Merge(DungeonPlayerInfo dest, DungeonPlayerInfo src)
        {
            if (src.player_id != (uint)0)
            {
                dest.player_id = src.player_id;
            }
            // A null src.tankdata leaves dest's untouched, where Copy would set it to null.
            // Otherwise the nested values go through TankDataHelper.Merge, after creating dest's
            // instance if it has none.
            if (src.tankdata != null)
            {
                if (dest.tankdata == null)
                    dest.tankdata = new TankData();
                TankDataHelper.Merge(dest.tankdata, src.tankdata);
            }
            // buf_type is not guarded like the scalars: src's list fully replaces dest's, so an
            // empty src list empties dest's.
            dest.buf_type.Clear();
            foreach (uint e in src.buf_type)
                dest.buf_type.Add(e);
            // Same -1 marker as in Write, so these tests and the Write guards must change
            // together.
            if (src.pos_x != (float)-1)
            {
                dest.pos_x = src.pos_x;
            }
            if (src.pos_z != (float)-1)
            {
                dest.pos_z = src.pos_z;
            }
            if (src.face_x != (float)-1)
            {
                dest.face_x = src.face_x;
            }
            if (src.face_z != (float)-1)
            {
                dest.face_z = src.face_z;
            }
            if (src.born_place != (int)-1)
            {
                dest.born_place = src.born_place;
            }
            if (src.hp != (int)-1)
            {
                dest.hp = src.hp;
            }
            if (src.state != (int)-1)
            {
                dest.state = src.state;
            }
            if (src.gold != (int)-1)
            {
                dest.gold = src.gold;
            }
            if (src.score != (int)-1)
            {
                dest.score = src.score;
            }
            if (src.coin != (int)-1)
            {
                dest.coin = src.coin;
            }
            if (src.energy != (int)-1)
            {
                dest.energy = src.energy;
            }
            // An empty src.name keeps dest.name.
            if (src.name != string.Empty)
            {
                dest.name = src.name;
            }
            if (src.destroy_count != (uint)0)
            {
                dest.destroy_count = src.destroy_count;
            }
            if (src.dead_count != (uint)0)
            {
                dest.dead_count = src.dead_count;
            }
            if (src.add_score != (uint)0)
            {
                dest.add_score = src.add_score;
            }
            if (src.add_gold != (uint)0)
            {
                dest.add_gold = src.add_gold;
            }
            if (src.add_coin != (uint)0)
            {
                dest.add_coin = src.add_coin;
            }
            if (src.add_energy != (uint)0)
            {
                dest.add_energy = src.add_energy;
            }
            if (src.fire_count != (uint)0)
            {
                dest.fire_count = src.fire_count;
            }
            if (src.hit_count != (uint)0)
            {
                dest.hit_count = src.hit_count;
            }
            if (src.hit_rate != (uint)0)
            {
                dest.hit_rate = src.hit_rate;
            }
            if (src.exp != (uint)0)
            {
                dest.exp = src.exp;
            }
            if (src.controll_id != (uint)0)
            {
                dest.controll_id = src.controll_id;
            }
            if (src.level != (uint)0)
            {
                dest.level = src.level;
            }
            if (src.damagesum != (uint)0)
            {
                dest.damagesum = src.damagesum;
            }
            if (src.hitman_id != (uint)0)
            {
                dest.hitman_id = src.hitman_id;
            }
            if (src.camp != (uint)0)
            {
                dest.camp = src.camp;
            }
            // bagdata is replaced, not merged: dest's elements are dropped, and src's are cloned
            // into new TimeData objects through TimeDataHelper.Copy, exactly as in Copy.
            dest.bagdata.Clear();
            foreach (TimeData e in src.bagdata)
            {
                TimeData temp_bagdata = new TimeData();
                TimeDataHelper.Copy(temp_bagdata, e);
                dest.bagdata.Add(temp_bagdata);
            }
        }
    }
}
