/*
 * Defines the PickItemInfo message, seven numeric fields encoded in the protobuf wire format
 * through ProtoReader and ProtoWriter, and a registrar that adds it and the other dungeon message
 * types to a MsgFactory. The constructor puts a fixed message id into the inherited _MsgId. Write
 * emits only fields that differ from zero, in ascending tag order. Read walks field headers until
 * none remain, so a field that Write left out comes back as zero on a fresh instance. Register
 * only adds types to the factory it is given.
 */
#pragma warning disable 1591, 0612
namespace game_common.net_msg
{

    /// <summary>
    /// The ProtoMember tag numbers on the properties are repeated by hand in the Read and Write
    /// overrides, so changing a tag in one place means changing it in all three.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PickItemInfo")]
    public class PickItemInfo : global::ProtoBuf.Net.Msg
    {
        public PickItemInfo()
        {
            // Every new instance carries this same fixed id in the inherited _MsgId field,
            // whatever its field values are.
            _MsgId = 1207635104U;
        }
        private uint _id;
        /// <summary>
        /// Tag 1 as a varint: the header byte is (1 &lt;&lt; 3) | 0 = 0x08, and a value of 300
        /// follows as the two bytes AC 02.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint id
        {
            get { return _id; }
            set { _id = value; }
        }
        private uint _type;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint type
        {
            get { return _type; }
            set { _type = value; }
        }
        private uint _born_place;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"born_place", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint born_place
        {
            get { return _born_place; }
            set { _born_place = value; }
        }
        private uint _pos_x;
        /// <summary>
        /// The coordinates are unsigned, so only 0 through 4294967295 fit in pos_x and pos_z, and a
        /// value below zero cannot be carried.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"pos_x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint pos_x
        {
            get { return _pos_x; }
            set { _pos_x = value; }
        }
        private uint _pos_z;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"pos_z", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint pos_z
        {
            get { return _pos_z; }
            set { _pos_z = value; }
        }
        private uint _count;
        /// <summary>
        /// A zero count is indistinguishable from an absent count once written, because Write drops
        /// zero values.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint count
        {
            get { return _count; }
            set { _count = value; }
        }
        private int _time;
        /// <summary>
        /// This is the only signed field in the message. It still uses TwosComplement, so it is not
        /// zig-zag encoded.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int time
        {
            get { return _time; }
            set { _time = value; }
        }

        /// <summary>
        /// Loops on ReadFieldHeader until it returns zero at the end of the message, assigning each
        /// known tag to its property. Fields may arrive in any order, and a repeated tag overwrites
        /// the earlier value. A property whose tag never appears keeps whatever it held before, so
        /// an instance that is read into twice is not reset between reads.
        /// </summary>
        public override void Read(global::ProtoBuf.ProtoReader reader)
        {
            int num;
            while ( (num = reader.ReadFieldHeader()) > 0)
                switch (num)
                {
                                case 1:
                                    this.id = reader.ReadUInt32();
                                    break;
                                case 2:
                                    this.type = reader.ReadUInt32();
                                    break;
                                case 3:
                                    this.born_place = reader.ReadUInt32();
                                    break;
                                case 4:
                                    this.pos_x = reader.ReadUInt32();
                                    break;
                                case 5:
                                    this.pos_z = reader.ReadUInt32();
                                    break;
                                case 6:
                                    this.count = reader.ReadUInt32();
                                    break;
                                case 7:
                                    this.time = reader.ReadInt32();
                                    break;
                    // Any tag outside 1 to 7 is skipped rather than rejected, so a peer may send
                    // extra fields without breaking the read.
                    default:
                        reader.SkipField();
                        break;
                }
        }
        /// <summary>
        /// Writes each nonzero field as a header plus a varint, in tag order 1 to 7. An instance
        /// whose fields are all zero writes no bytes at all.
        /// </summary>
        public override void Write(global::ProtoBuf.ProtoWriter writer)
        {
            if(this.id != default(uint))
            {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteUInt32(this.id, writer);
            }
            if(this.type != default(uint))
            {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteUInt32(this.type, writer);
            }
            if(this.born_place != default(uint))
            {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteUInt32(this.born_place, writer);
            }
            if(this.pos_x != default(uint))
            {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteUInt32(this.pos_x, writer);
            }
            if(this.pos_z != default(uint))
            {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteUInt32(this.pos_z, writer);
            }
            if(this.count != default(uint))
            {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteUInt32(this.count, writer);
            }
            // WriteInt32 sign-extends negative values, so a negative time takes ten bytes on the
            // wire, while a positive one takes one to five.
            if(this.time != default(int))
            {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteInt32(this.time, writer);
            }
        }
    }

    /// <summary>
    /// Only the static Register method does any work; the instance constructor is empty.
    /// </summary>
    public class Dungeon_register { public Dungeon_register() {}
        /// <summary>
        /// Adds each listed type to the factory with one RegCreator call per type, in the order
        /// shown. PickItemInfo, defined above, goes first.
        /// </summary>
        public static void Register(global::ProtoBuf.Net.MsgFactory factory)
        {
            factory.RegCreator<PickItemInfo>();
            factory.RegCreator<MsgRequestEnterDungeon>();
            factory.RegCreator<MsgResponseEnterDungeon>();
            factory.RegCreator<MsgNotifyInviteEnterDungeon>();
            factory.RegCreator<MsgRequestLeaveDungeon>();
            factory.RegCreator<MsgResponseLeaveDungeon>();
            factory.RegCreator<MsgNotifyPlayerAdd>();
            factory.RegCreator<MsgNotifyPlayerLeave>();
            factory.RegCreator<PlayerFrameSyncInfo>();
            factory.RegCreator<MsgRequestFrameSync>();
            factory.RegCreator<MsgNotifyFrameSync>();
            factory.RegCreator<MsgNotifyAddPickItem>();
            factory.RegCreator<MsgNotifyDungeonPlayerInfo>();
            factory.RegCreator<MsgNotifyHint>();
            factory.RegCreator<MsgNotifyRankList>();
            factory.RegCreator<MsgNotifyGameOver>();
            factory.RegCreator<MsgRequestRebornByGold>();
            factory.RegCreator<MsgNotifyPickItemPrepared>();
            factory.RegCreator<MsgNotifyCheat>();
            factory.RegCreator<MsgNotifyClearPickItem>();
            factory.RegCreator<MsgRequestInviteTeamMember>();
            factory.RegCreator<MsgNotifyInviteTeamMember>();
            factory.RegCreator<MsgNotifyInviteList>();
            factory.RegCreator<MsgRequestQuitTeam>();
            factory.RegCreator<MsgResponseQuitTeam>();
            factory.RegCreator<MsgRequestKickTeamMember>();
            factory.RegCreator<MsgNotifyKickTeamMember>();
            factory.RegCreator<MsgRequestAnswerInviteTeamMember>();
            factory.RegCreator<MsgNotifyAnswerInviteTeamMember>();
            factory.RegCreator<MsgEnterBaseRange>();
            factory.RegCreator<MsgLeaveBaseRange>();
            factory.RegCreator<MsgUpdateBaseRangeInfo>();
            factory.RegCreator<MsgEnrollToMatch>();
            factory.RegCreator<MsgEnterOrNotToMatch>();
            }
    }
}
#pragma warning restore 1591, 0612
