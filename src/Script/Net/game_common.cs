#pragma warning disable 1591

namespace game_common.net_msg {
    /// <summary>
    /// Carries four optional unsigned fields, all sent as varints, so an instance with every field
    /// at zero serializes to an empty body.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgRequestEnterDungeon")]
    public class MsgRequestEnterDungeon : global::ProtoBuf.Net.Msg {
        /// <summary>
        /// The field number in this attribute, the matching case label in Read and the header
        /// number in Write are written out separately; Read and Write never consult the attribute,
        /// so renumbering a field means changing all three places by hand.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"changeline", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint changeline;
        
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"rejoin_dungeon_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint rejoin_dungeon_id;
        
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"battletype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint battletype;
        
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"invite_dungeonid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint invite_dungeonid;

        /// <summary>
        /// Every class in this namespace stores a different constant in the base class's _MsgId,
        /// and that constant is the only thing its constructor sets.
        /// </summary>
        public MsgRequestEnterDungeon() {
            base._MsgId = 1424208262;
        }

        /// <summary>
        /// ReadFieldHeader returns the next field's number, or 0 at the end of the message, which
        /// ends the loop. Fields may arrive in any order, and a repeated scalar field overwrites
        /// the earlier value. Nothing is cleared first, so reading into a reused instance leaves
        /// fields that are absent from the input at their previous values.
        /// </summary>
        public override void Read(ProtoBuf.ProtoReader reader) {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
                switch(fieldNumber) {
                    case 1:
                        changeline = reader.ReadUInt32();
                        break;
                    case 2:
                        rejoin_dungeon_id = reader.ReadUInt32();
                        break;
                    case 3:
                        battletype = reader.ReadUInt32();
                        break;
                    case 4:
                        invite_dungeonid = reader.ReadUInt32();
                        break;
                    default:
                        // SkipField consumes the unknown field's payload according to its wire
                        // type, so input carrying field numbers above 4 is still read through
                        // instead of stopping the loop.
                        reader.SkipField();
                        break;
                }

        }

        /// <summary>
        /// Fields go out in ascending number order, each only when nonzero. Example: changeline 0,
        /// rejoin_dungeon_id 0, battletype 3, invite_dungeonid 0 gives the two bytes 0x18 0x03,
        /// header (3&lt;&lt;3)|0 = 24 then varint 3. Reading those bytes back leaves the other
        /// three at 0, so a zero value and an absent field cannot be told apart.
        /// </summary>
        public override void Write(ProtoBuf.ProtoWriter writer) {
            if (this.changeline != 0)
                        {
                            // Variant is the plain base-128 varint that TwosComplement means for a
                            // uint: values under 128 take one byte, and 300 becomes 0xAC 0x02.
                            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
                            ProtoBuf.ProtoWriter.WriteUInt32(this.changeline, writer);
                        }
            if (this.rejoin_dungeon_id != 0)
                        {
                            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
                            ProtoBuf.ProtoWriter.WriteUInt32(this.rejoin_dungeon_id, writer);
                        }
            if (this.battletype != 0)
                        {
                            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
                            ProtoBuf.ProtoWriter.WriteUInt32(this.battletype, writer);
                        }
            if (this.invite_dungeonid != 0)
                        {
                            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
                            ProtoBuf.ProtoWriter.WriteUInt32(this.invite_dungeonid, writer);
                        }

        }
    
    }
    
    /// <summary>
    /// Nine optional fields, seven unsigned and two strings; the strings start as string.Empty so
    /// that an unset string matches the empty-string default that Write tests for.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgResponseEnterDungeon")]
    public class MsgResponseEnterDungeon : global::ProtoBuf.Net.Msg {
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"dungeonid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint dungeonid;
        
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"failreason", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string failreason = string.Empty;
        
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"framestart", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint framestart;
        
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"frameleft", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint frameleft;
        
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"otherlineid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint otherlineid;
        
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"ip", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string ip = string.Empty;
        
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"port", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint port;
        
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"sceneid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint sceneid;
        
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"battletype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint battletype;

        public MsgResponseEnterDungeon() {
            // This constant is above int.MaxValue (2147483647), so it is a uint literal; C# would
            // not allow it to be assigned to an int, which fixes how narrow _MsgId can be.
            base._MsgId = 2777967069;
        }

        /// <summary>
        /// Same header loop as the other messages. Strings are read with ReadString, which decodes
        /// a length-prefixed UTF-8 payload, and unsigned fields are read as varints.
        /// </summary>
        public override void Read(ProtoBuf.ProtoReader reader) {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
                switch(fieldNumber) {
                    case 1:
                        dungeonid = reader.ReadUInt32();
                        break;
                    case 2:
                        failreason = reader.ReadString();
                        break;
                    case 3:
                        framestart = reader.ReadUInt32();
                        break;
                    case 4:
                        frameleft = reader.ReadUInt32();
                        break;
                    case 5:
                        otherlineid = reader.ReadUInt32();
                        break;
                    case 6:
                        ip = reader.ReadString();
                        break;
                    case 7:
                        port = reader.ReadUInt32();
                        break;
                    case 8:
                        sceneid = reader.ReadUInt32();
                        break;
                    case 9:
                        battletype = reader.ReadUInt32();
                        break;
                    default:
                        // An unknown field number is consumed and ignored, so field numbers above
                        // 9 do not disturb the fields that follow them.
                        reader.SkipField();
                        break;
                }
        }

        /// <summary>
        /// Writes fields 1 through 9 in order, skipping zeros and empty strings, so a reply that
        /// only fills dungeonid and ip costs two headers plus their payloads.
        /// </summary>
        public override void Write(ProtoBuf.ProtoWriter writer) {
            if (this.dungeonid != 0)
                        {
                            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
                            ProtoBuf.ProtoWriter.WriteUInt32(this.dungeonid, writer);
                        }
            // C# string != compares contents, so any string equal to "" is skipped, whether or not
            // it is the same object as string.Empty.
            if (this.failreason != string.Empty)
                        {
                            // Strings use the length-delimited wire type: "ab" in field 2 becomes
                            // 0x12 0x02 0x61 0x62, header (2<<3)|2 = 18, then the length, then the
                            // UTF-8 bytes.
                            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
                            ProtoBuf.ProtoWriter.WriteString(this.failreason, writer);
                        }
            if (this.framestart != 0)
                        {
                            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
                            ProtoBuf.ProtoWriter.WriteUInt32(this.framestart, writer);
                        }
            if (this.frameleft != 0)
                        {
                            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
                            ProtoBuf.ProtoWriter.WriteUInt32(this.frameleft, writer);
                        }
            if (this.otherlineid != 0)
                        {
                            ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);
                            ProtoBuf.ProtoWriter.WriteUInt32(this.otherlineid, writer);
                        }
            if (this.ip != string.Empty)
                        {
                            ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.String, writer);
                            ProtoBuf.ProtoWriter.WriteString(this.ip, writer);
                        }
            if (this.port != 0)
                        {
                            ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, writer);
                            ProtoBuf.ProtoWriter.WriteUInt32(this.port, writer);
                        }
            if (this.sceneid != 0)
                        {
                            ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Variant, writer);
                            ProtoBuf.ProtoWriter.WriteUInt32(this.sceneid, writer);
                        }
            if (this.battletype != 0)
                        {
                            ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.Variant, writer);
                            ProtoBuf.ProtoWriter.WriteUInt32(this.battletype, writer);
                        }
        }

    }
    
    /// <summary>
    /// Four optional fields, one string and three unsigned, following the same rule of sending only
    /// non-default values.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgNotifyInviteEnterDungeon")]
    public class MsgNotifyInviteEnterDungeon : global::ProtoBuf.Net.Msg {
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"dungeonid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint dungeonid;
        
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"lineid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint lineid;
        
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"ip", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string ip = string.Empty;
        
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"port", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint port;

        public MsgNotifyInviteEnterDungeon() {
            base._MsgId = 3154577213;
        }

        /// <summary>
        /// Fields 1 to 4 are assigned by number, anything else is skipped, and an absent field
        /// keeps its constructed default.
        /// </summary>
        public override void Read(ProtoBuf.ProtoReader reader) {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
                switch(fieldNumber) {
                    case 1:
                        dungeonid = reader.ReadUInt32();
                        break;
                    case 2:
                        lineid = reader.ReadUInt32();
                        break;
                    case 3:
                        ip = reader.ReadString();
                        break;
                    case 4:
                        port = reader.ReadUInt32();
                        break;
                    default:
                        reader.SkipField();
                        break;
                }
        }

        /// <summary>
        /// At most four fields are written, in number order; an instance with all defaults writes
        /// nothing.
        /// </summary>
        public override void Write(ProtoBuf.ProtoWriter writer) {
            if (this.dungeonid != 0)
                        {
                            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
                            ProtoBuf.ProtoWriter.WriteUInt32(this.dungeonid, writer);
                        }
            if (this.lineid != 0)
                        {
                            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
                            ProtoBuf.ProtoWriter.WriteUInt32(this.lineid, writer);
                        }
            if (this.ip != string.Empty)
                        {
                            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
                            ProtoBuf.ProtoWriter.WriteString(this.ip, writer);
                        }
            if (this.port != 0)
                        {
                            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
                            ProtoBuf.ProtoWriter.WriteUInt32(this.port, writer);
                        }
        }

    }
    
    /// <summary>
    /// Has no fields: Write emits nothing and Read consumes no field headers, so an instance
    /// carries nothing beyond the id its constructor sets.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgRequestLeaveDungeon")]
    public class MsgRequestLeaveDungeon : global::ProtoBuf.Net.Msg {

        public MsgRequestLeaveDungeon() {
            base._MsgId = 3370057849;
        }

        public override void Read(ProtoBuf.ProtoReader reader) {
        }

        public override void Write(ProtoBuf.ProtoWriter writer) {
        }

    }
    
    /// <summary>
    /// A single optional string field, sent only when it is not empty.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgResponseLeaveDungeon")]
    public class MsgResponseLeaveDungeon : global::ProtoBuf.Net.Msg {
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"failreason", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string failreason = string.Empty;

        public MsgResponseLeaveDungeon() {
            base._MsgId = 967366690;
        }

        /// <summary>
        /// Only field 1 is kept, and everything else is skipped by its wire type.
        /// </summary>
        public override void Read(ProtoBuf.ProtoReader reader) {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
                switch(fieldNumber) {
                    case 1:
                        failreason = reader.ReadString();
                        break;
                    default:
                        reader.SkipField();
                        break;
                }
        }

        /// <summary>
        /// An empty failreason produces an empty message body.
        /// </summary>
        public override void Write(ProtoBuf.ProtoWriter writer) {
            if (this.failreason != string.Empty)
                        {
                            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                            ProtoBuf.ProtoWriter.WriteString(this.failreason, writer);
                        }
        }

    }
    
    /// <summary>
    /// Three repeated fields held in readonly lists created with the instance, so Read appends into
    /// them, and callers add to or clear these lists rather than replacing them.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgNotifyPlayerAdd")]
    public class MsgNotifyPlayerAdd : global::ProtoBuf.Net.Msg {
        [global::ProtoBuf.ProtoMember(1, Name=@"data", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public readonly global::System.Collections.Generic.List<DungeonPlayerInfo> data = new global::System.Collections.Generic.List<DungeonPlayerInfo>();
        
        /// <summary>
        /// Unsigned values sent as varints; Write uses one header per value, while Read also
        /// accepts the packed form.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name=@"destroyed_items", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public readonly global::System.Collections.Generic.List<uint> destroyed_items = new global::System.Collections.Generic.List<uint>();
        
        [global::ProtoBuf.ProtoMember(3, Name=@"pick_items", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public readonly global::System.Collections.Generic.List<PickItemInfo> pick_items = new global::System.Collections.Generic.List<PickItemInfo>();

        public MsgNotifyPlayerAdd() {
            base._MsgId = 70740378;
        }

        /// <summary>
        /// Each repeated case drains a run of consecutive entries with the same number, then
        /// returns to the outer loop. If the same field turns up again later, interleaved with
        /// others, the case runs again and appends, so list order always follows input order.
        /// </summary>
        public override void Read(ProtoBuf.ProtoReader reader) {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
                switch(fieldNumber) {
                    case 1:
                        // The field number is captured because TryReadFieldHeader only consumes
                        // the next header when it carries this number; otherwise it leaves the
                        // header for the outer ReadFieldHeader.
                        int dataFieldNumber = reader.FieldNumber;
                        do {
                            // StartSubItem reads the length prefix and bounds the reader, so
                            // DungeonPlayerInfo.Read's own header loop ends at this entry's end.
                            // EndSubItem must follow, to return the reader to the outer message.
                            global::ProtoBuf.SubItemToken dataToken = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            DungeonPlayerInfo playerInfo = new DungeonPlayerInfo();
                            playerInfo.Read(reader);
                            data.Add(playerInfo);
                            global::ProtoBuf.ProtoReader.EndSubItem(dataToken, reader);
                        } while (reader.TryReadFieldHeader(dataFieldNumber));
                        break;
                    case 2:
                        // The wire type picks the encoding. Variant means unpacked, one header per
                        // value; String means packed, one length-delimited block of varints. For
                        // [5,7] the unpacked bytes are 0x10 0x05 0x10 0x07 and the packed bytes
                        // are 0x12 0x02 0x05 0x07; both append 5 and 7.
                        if (reader.WireType != global::ProtoBuf.WireType.String) {
                            int destroyedFieldNumber = reader.FieldNumber;
                            do {
                                destroyed_items.Add(reader.ReadUInt32());
                            } while (reader.TryReadFieldHeader(destroyedFieldNumber));
                        } else {
                            // StartSubItem takes the packed block's length, and HasSubValue stays
                            // true while bytes remain in it. Each ReadUInt32 consumes one varint,
                            // and EndSubItem leaves the reader just after the block.
                            global::ProtoBuf.SubItemToken packedToken = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, reader))
                                destroyed_items.Add(reader.ReadUInt32());
                            global::ProtoBuf.ProtoReader.EndSubItem(packedToken, reader);
                        }
                        break;
                    case 3:
                        // Locals declared directly in a case section share the whole switch
                        // block's scope, which is why this name differs from dataFieldNumber; a
                        // new case declaring an existing name would not compile.
                        int pickFieldNumber = reader.FieldNumber;
                        do {
                            global::ProtoBuf.SubItemToken pickToken = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            // A fresh PickItemInfo is made for every entry, so values from one
                            // entry never leak into the next.
                            PickItemInfo pickItem = new PickItemInfo();
                            pickItem.Read(reader);
                            pick_items.Add(pickItem);
                            global::ProtoBuf.ProtoReader.EndSubItem(pickToken, reader);
                        } while (reader.TryReadFieldHeader(pickFieldNumber));
                        break;
                    default:
                        reader.SkipField();
                        break;
                }
        }

        /// <summary>
        /// Lists are written in field order, one header per element, and an empty list writes
        /// nothing for its field.
        /// </summary>
        public override void Write(ProtoBuf.ProtoWriter writer) {
            if (this.data != null) {
                        foreach (DungeonPlayerInfo i in this.data)
                        {
                            // Each element is a separate field-1 entry. StartSubItem reserves the
                            // length prefix, i.Write fills the body, and EndSubItem records the
                            // length, producing exactly the layout Read's do/while consumes.
                            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                            ProtoBuf.SubItemToken sToken = ProtoBuf.ProtoWriter.StartSubItem(i, writer);
                            i.Write(writer);
                            ProtoBuf.ProtoWriter.EndSubItem(sToken, writer);
                        }
                    }
            if (this.destroyed_items != null) {
                        foreach (uint i in this.destroyed_items)
                        {
                            // destroyed_items is always written unpacked, so [5,7] becomes 0x10
                            // 0x05 0x10 0x07 and never the packed block that Read also accepts.
                            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
                            ProtoBuf.ProtoWriter.WriteUInt32(i, writer);
                        }
                    }
            if (this.pick_items != null) {
                        foreach (PickItemInfo i in this.pick_items)
                        {
                            // Same sub-item pattern as field 1; PickItemInfo.Write must write only
                            // its own fields, because the length is measured around that call.
                            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
                            ProtoBuf.SubItemToken sToken = ProtoBuf.ProtoWriter.StartSubItem(i, writer);
                            i.Write(writer);
                            ProtoBuf.ProtoWriter.EndSubItem(sToken, writer);
                        }
                    }
        }

    }
    
    /// <summary>
    /// One optional unsigned field; a playerid of 0 is not written and reads back as 0.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgNotifyPlayerLeave")]
    public class MsgNotifyPlayerLeave : global::ProtoBuf.Net.Msg {
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"playerid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint playerid;

        public MsgNotifyPlayerLeave() {
            base._MsgId = 4232283964;
        }

        public override void Read(ProtoBuf.ProtoReader reader) {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
                switch(fieldNumber) {
                    case 1:
                        playerid = reader.ReadUInt32();
                        break;
                    default:
                        reader.SkipField();
                        break;
                }
        }

        public override void Write(ProtoBuf.ProtoWriter writer) {
            if (this.playerid != 0)
                        {
                            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
                            ProtoBuf.ProtoWriter.WriteUInt32(this.playerid, writer);
                        }
        }

    }
    
    /// <summary>
    /// Twenty scalar fields. The class has a message id of its own, but MsgRequestFrameSync also
    /// writes it as a nested sub-item, and its Read and Write work the same either way because they
    /// touch only the fields.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PlayerFrameSyncInfo")]
    public class PlayerFrameSyncInfo : global::ProtoBuf.Net.Msg {
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"frameid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint frameid;
        
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"playerid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint playerid;
        
        /// <summary>
        /// Read and Write carry positions and facings unchanged as unsigned varints; neither method
        /// scales or converts them.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"posx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint posx;
        
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"posz", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint posz;
        
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"facex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint facex;
        
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"facez", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint facez;
        
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"cmd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint cmd;
        
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"fire", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint fire;
        
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"targetid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint targetid;
        
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"target_posx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint target_posx;
        
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"target_posz", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint target_posz;
        
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"target_facex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint target_facex;
        
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"target_facez", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint target_facez;
        
        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"collide_x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint collide_x;
        
        [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"collide_z", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint collide_z;
        
        /// <summary>
        /// The only signed field, and the only one whose default is -1 rather than 0. The value is
        /// ZigZag-encoded, so a 0 here is sent and only -1 is omitted.
        /// </summary>
        [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"collide_count", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(-1)]
        public int collide_count;
        
        [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"pick_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint pick_id;
        
        [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"hit_accurate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint hit_accurate;
        
        [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"hit_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint hit_type;
        
        [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"aim_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint aim_id;

        public PlayerFrameSyncInfo() {
            base._MsgId = 1666037336;
            // The constructor sets collide_count to -1 instead of using a field initializer.
            // Without this assignment it would start at 0, so Write would send field 16 for every
            // instance that never set it, and input lacking field 16 would read as 0 instead of
            // -1.
            collide_count = -1;
        }

        /// <summary>
        /// Fields 1 to 15 and 17 to 20 are read as unsigned varints; only field 16 needs signed
        /// decoding.
        /// </summary>
        public override void Read(ProtoBuf.ProtoReader reader) {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
                switch(fieldNumber) {
                    case 1:
                        frameid = reader.ReadUInt32();
                        break;
                    case 2:
                        playerid = reader.ReadUInt32();
                        break;
                    case 3:
                        posx = reader.ReadUInt32();
                        break;
                    case 4:
                        posz = reader.ReadUInt32();
                        break;
                    case 5:
                        facex = reader.ReadUInt32();
                        break;
                    case 6:
                        facez = reader.ReadUInt32();
                        break;
                    case 7:
                        cmd = reader.ReadUInt32();
                        break;
                    case 8:
                        fire = reader.ReadUInt32();
                        break;
                    case 9:
                        targetid = reader.ReadUInt32();
                        break;
                    case 10:
                        target_posx = reader.ReadUInt32();
                        break;
                    case 11:
                        target_posz = reader.ReadUInt32();
                        break;
                    case 12:
                        target_facex = reader.ReadUInt32();
                        break;
                    case 13:
                        target_facez = reader.ReadUInt32();
                        break;
                    case 14:
                        collide_x = reader.ReadUInt32();
                        break;
                    case 15:
                        collide_z = reader.ReadUInt32();
                        break;
                    case 16:
                        // The hint makes ReadInt32 undo the ZigZag mapping for this field: 0 maps
                        // to 0, -1 to 1, 1 to 2 and -2 to 3. Without it, a -2 sent as 3 would be
                        // read back as 3.
                        reader.Hint(ProtoBuf.WireType.SignedVariant);
                        collide_count = reader.ReadInt32();
                        break;
                    case 17:
                        pick_id = reader.ReadUInt32();
                        break;
                    case 18:
                        hit_accurate = reader.ReadUInt32();
                        break;
                    case 19:
                        hit_type = reader.ReadUInt32();
                        break;
                    case 20:
                        aim_id = reader.ReadUInt32();
                        break;
                    default:
                        // Unknown fields are skipped, so field numbers above 20 do not stop the
                        // read.
                        reader.SkipField();
                        break;
                }
        }

        /// <summary>
        /// Writes fields 1 to 20 in order, skipping every uint that is 0 and skipping collide_count
        /// only when it is -1.
        /// </summary>
        public override void Write(ProtoBuf.ProtoWriter writer) {
            if (this.frameid != 0)
                        {
                            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
                            ProtoBuf.ProtoWriter.WriteUInt32(this.frameid, writer);
                        }
            if (this.playerid != 0)
                        {
                            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
                            ProtoBuf.ProtoWriter.WriteUInt32(this.playerid, writer);
                        }
            if (this.posx != 0)
                        {
                            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
                            ProtoBuf.ProtoWriter.WriteUInt32(this.posx, writer);
                        }
            if (this.posz != 0)
                        {
                            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
                            ProtoBuf.ProtoWriter.WriteUInt32(this.posz, writer);
                        }
            if (this.facex != 0)
                        {
                            ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);
                            ProtoBuf.ProtoWriter.WriteUInt32(this.facex, writer);
                        }
            if (this.facez != 0)
                        {
                            ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, writer);
                            ProtoBuf.ProtoWriter.WriteUInt32(this.facez, writer);
                        }
            if (this.cmd != 0)
                        {
                            ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, writer);
                            ProtoBuf.ProtoWriter.WriteUInt32(this.cmd, writer);
                        }
            if (this.fire != 0)
                        {
                            ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Variant, writer);
                            ProtoBuf.ProtoWriter.WriteUInt32(this.fire, writer);
                        }
            if (this.targetid != 0)
                        {
                            ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.Variant, writer);
                            ProtoBuf.ProtoWriter.WriteUInt32(this.targetid, writer);
                        }
            if (this.target_posx != 0)
                        {
                            ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.Variant, writer);
                            ProtoBuf.ProtoWriter.WriteUInt32(this.target_posx, writer);
                        }
            if (this.target_posz != 0)
                        {
                            ProtoBuf.ProtoWriter.WriteFieldHeader(11, ProtoBuf.WireType.Variant, writer);
                            ProtoBuf.ProtoWriter.WriteUInt32(this.target_posz, writer);
                        }
            if (this.target_facex != 0)
                        {
                            ProtoBuf.ProtoWriter.WriteFieldHeader(12, ProtoBuf.WireType.Variant, writer);
                            ProtoBuf.ProtoWriter.WriteUInt32(this.target_facex, writer);
                        }
            if (this.target_facez != 0)
                        {
                            ProtoBuf.ProtoWriter.WriteFieldHeader(13, ProtoBuf.WireType.Variant, writer);
                            ProtoBuf.ProtoWriter.WriteUInt32(this.target_facez, writer);
                        }
            if (this.collide_x != 0)
                        {
                            ProtoBuf.ProtoWriter.WriteFieldHeader(14, ProtoBuf.WireType.Variant, writer);
                            ProtoBuf.ProtoWriter.WriteUInt32(this.collide_x, writer);
                        }
            if (this.collide_z != 0)
                        {
                            ProtoBuf.ProtoWriter.WriteFieldHeader(15, ProtoBuf.WireType.Variant, writer);
                            ProtoBuf.ProtoWriter.WriteUInt32(this.collide_z, writer);
                        }
            // The test is against -1 to match the constructor's default. Example: collide_count 0
            // writes header (16<<3)|0 = 128 as 0x80 0x01, then 0x00, three bytes; -1 writes
            // nothing.
            if (this.collide_count != -1)
                        {
                            // SignedVariant makes the WriteInt32 that follows ZigZag-encode the
                            // value, which matches the Hint in Read; -2 goes on the wire as varint
                            // 3.
                            ProtoBuf.ProtoWriter.WriteFieldHeader(16, ProtoBuf.WireType.SignedVariant, writer);
                            ProtoBuf.ProtoWriter.WriteInt32(this.collide_count, writer);
                        }
            if (this.pick_id != 0)
                        {
                            ProtoBuf.ProtoWriter.WriteFieldHeader(17, ProtoBuf.WireType.Variant, writer);
                            ProtoBuf.ProtoWriter.WriteUInt32(this.pick_id, writer);
                        }
            if (this.hit_accurate != 0)
                        {
                            ProtoBuf.ProtoWriter.WriteFieldHeader(18, ProtoBuf.WireType.Variant, writer);
                            ProtoBuf.ProtoWriter.WriteUInt32(this.hit_accurate, writer);
                        }
            if (this.hit_type != 0)
                        {
                            ProtoBuf.ProtoWriter.WriteFieldHeader(19, ProtoBuf.WireType.Variant, writer);
                            ProtoBuf.ProtoWriter.WriteUInt32(this.hit_type, writer);
                        }
            if (this.aim_id != 0)
                        {
                            ProtoBuf.ProtoWriter.WriteFieldHeader(20, ProtoBuf.WireType.Variant, writer);
                            ProtoBuf.ProtoWriter.WriteUInt32(this.aim_id, writer);
                        }
        }

    }
    
    /// <summary>
    /// Holds one repeated field whose elements are PlayerFrameSyncInfo entries, each carried as a
    /// length-prefixed sub-item.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgRequestFrameSync")]
    public class MsgRequestFrameSync : global::ProtoBuf.Net.Msg {
        [global::ProtoBuf.ProtoMember(1, Name=@"data", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public readonly global::System.Collections.Generic.List<PlayerFrameSyncInfo> data = new global::System.Collections.Generic.List<PlayerFrameSyncInfo>();

        public MsgRequestFrameSync() {
            base._MsgId = 3535550608;
        }

        public override void Read(ProtoBuf.ProtoReader reader) {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
                switch(fieldNumber) {
                    case 1:
                        // Consecutive field-1 entries are read in one pass; an entry that arrives
                        // after another field re-enters this case and is appended after the
                        // earlier ones.
                        int dataFieldNumber = reader.FieldNumber;
                        do {
                            global::ProtoBuf.SubItemToken dataToken = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            // Each entry is constructed before its Read, so its collide_count
                            // starts at -1 and stays -1 when the entry carries no field 16.
                            PlayerFrameSyncInfo frameInfo = new PlayerFrameSyncInfo();
                            frameInfo.Read(reader);
                            data.Add(frameInfo);
                            global::ProtoBuf.ProtoReader.EndSubItem(dataToken, reader);
                        } while (reader.TryReadFieldHeader(dataFieldNumber));
                        break;
                    default:
                        reader.SkipField();
                        break;
                }
        }

        /// <summary>
        /// Each entry becomes its own field-1 sub-item. The entry's Write emits only its fields, so
        /// the entry's own message id is not part of these bytes.
        /// </summary>
        public override void Write(ProtoBuf.ProtoWriter writer) {
            if (this.data != null) {
                        foreach (PlayerFrameSyncInfo i in this.data)
                        {
                            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                            // StartSubItem and EndSubItem bracket the entry so its length prefix
                            // covers exactly the bytes written by i.Write.
                            ProtoBuf.SubItemToken sToken = ProtoBuf.ProtoWriter.StartSubItem(i, writer);
                            i.Write(writer);
                            ProtoBuf.ProtoWriter.EndSubItem(sToken, writer);
                        }
                    }
        }
    
    }
    
}

#pragma warning restore 1591
