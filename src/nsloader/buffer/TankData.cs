/*
 * Defines three protobuf-net messages: TimeData, TankData and TankBlueprintData. Each one
 * serializes itself through overridden Read and Write methods that handle each field number
 * directly. TankData holds three repeated lists of TimeData, so its Read and Write call TimeData's
 * Read and Write inside length-delimited sub-item blocks. Every scalar field has an unset value,
 * which is 0 for both TimeData fields and for each type field and -1 for all other fields. A new
 * instance starts at that value and Write leaves it out, so a field missing from the input reads
 * back as its unset value. The helper classes copy every field, or merge only the set scalar
 * fields while always replacing the lists.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using game_common.net_msg;


namespace game_common.net_msg
{
    /// <summary>
    /// A pair of an int type and an unsigned time, sent as fields 1 and 2; TankData holds lists of
    /// these. Both fields treat 0 as unset, so Write and TimeDataHelper.Merge ignore a zero type or
    /// time.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="TimeData")]
    public  class TimeData : global::ProtoBuf.Net.Msg
    {
        
        /// <summary>
        /// Backing field for wire field 1. It starts at 0, which is also the value Write skips, so
        /// a type of 0 sends nothing and the receiver's new instance already holds 0.
        /// </summary>
        private int _type = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int type { get { return _type; } set { _type = value; } }
        /// <summary>
        /// Backing field for wire field 2, sent as an unsigned varint. 0 is both the starting value
        /// and the skipped value, so a zero time makes the round trip only because the reader's new
        /// instance also starts at 0.
        /// </summary>
        private uint _time = default(uint);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint time { get { return _time; } set { _time = value; } }



        /// <summary>
        /// Stores this class's fixed message identifier in the _MsgId member inherited from Msg.
        /// TimeData, TankData and TankBlueprintData each set a different number in their
        /// constructors.
        /// </summary>
        public TimeData()
        {
			_MsgId = 2349897358;
        }

        /// <summary>
        /// Decodes fields into this instance until the reader reports no more. At top level that is
        /// the end of the input; inside a sub-item it is the end of that item's length. Fields are
        /// not reset first, so a reused instance keeps its old value for any field the input omits.
        /// Fields may arrive in any order, and if a scalar field appears twice the last value wins.
        /// </summary>
        public override void Read(global::ProtoBuf.ProtoReader reader)
        {

            int num;
            // ReadFieldHeader returns 0 when the current input or sub-item is exhausted, which
            // ends the loop. It also records the field's wire type, which the typed read call in
            // each case then uses.
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                // The case label is the field number from the header; the wire type is not checked
                // here.
                switch (num)
                {
                    
                    case 1:
                    {
                        _type = reader.ReadInt32();
                        break;
                    }
                    
                    case 2:
                    {
                        _time = reader.ReadUInt32();
                        break;
                    }
                    // Unknown field numbers are skipped according to their wire type instead of
                    // failing. This keeps the loop aligned on the next header when the sender
                    // includes fields this class does not know.
                    default: reader.SkipField(); break;
                }
            }
        }

          
        /// <summary>
        /// Encodes only fields that differ from 0, in field-number order. With type 5 and time 0
        /// the output holds just field 1 as a varint. An instance with both fields at 0 writes no
        /// bytes at all, which still decodes to an all-zero TimeData.
        /// </summary>
        public override void Write(global::ProtoBuf.ProtoWriter writer)
        {
            // This comparison must match the field initializer and DefaultValueAttribute. If they
            // differed, a value that the reader falls back to by default would be sent anyway, or
            // a real value would never be sent.
            if (type != default(int))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt32(type, writer);
            }
            // time is unsigned, so 0 is its only unset value; any other value, however large, is
            // written as a varint.
            if (time != default(uint))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteUInt32(time, writer);
            }
        }

    }
    
    /// <summary>
    /// Per-tank stats and cosmetics: 23 scalar int fields plus three repeated TimeData lists,
    /// numbered 1 to 26 on the wire. Every scalar except type starts at -1, and Write and
    /// TankDataHelper.Merge treat -1 as unset. A real value of -1 therefore cannot be told apart
    /// from an absent field.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="TankData")]
    public  class TankData : global::ProtoBuf.Net.Msg
    {
        
        /// <summary>
        /// Unlike the other scalar fields, type uses 0 as its unset value. Write and Merge skip a
        /// zero type but will send or copy a type of -1.
        /// </summary>
        private int _type = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int type { get { return _type; } set { _type = value; } }
        /// <summary>
        /// First of the fields where the initializer, the DefaultValueAttribute and the checks in
        /// Write and Merge all use -1. A zero maxhp is therefore a real value and is sent, while -1
        /// is not.
        /// </summary>
        private int _maxhp = -1;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="maxhp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(-1)]
        public int maxhp { get { return _maxhp; } set { _maxhp = value; } }
        private int _lefthp = -1;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="lefthp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(-1)]
        public int lefthp { get { return _lefthp; } set { _lefthp = value; } }
        private int _damage = -1;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="damage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(-1)]
        public int damage { get { return _damage; } set { _damage = value; } }
        private int _speed_move = -1;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name="speed_move", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(-1)]
        public int speed_move { get { return _speed_move; } set { _speed_move = value; } }
        private int _reload_cd = -1;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name="reload_cd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(-1)]
        public int reload_cd { get { return _reload_cd; } set { _reload_cd = value; } }
        private int _rotation_body = -1;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name="rotation_body", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(-1)]
        public int rotation_body { get { return _rotation_body; } set { _rotation_body = value; } }
        private int _rotation_turret = -1;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name="rotation_turret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(-1)]
        public int rotation_turret { get { return _rotation_turret; } set { _rotation_turret = value; } }
        private int _fighting_value = -1;
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name="fighting_value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(-1)]
        public int fighting_value { get { return _fighting_value; } set { _fighting_value = value; } }
        private int _level_turret = -1;
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name="level_turret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(-1)]
        public int level_turret { get { return _level_turret; } set { _level_turret = value; } }
        private int _level_gun = -1;
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name="level_gun", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(-1)]
        public int level_gun { get { return _level_gun; } set { _level_gun = value; } }
        private int _level_armour = -1;
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name="level_armour", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(-1)]
        public int level_armour { get { return _level_armour; } set { _level_armour = value; } }
        private int _level_engine = -1;
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name="level_engine", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(-1)]
        public int level_engine { get { return _level_engine; } set { _level_engine = value; } }
        private int _level_wheel = -1;
        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name="level_wheel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(-1)]
        public int level_wheel { get { return _level_wheel; } set { _level_wheel = value; } }
        private int _type_curcoating = -1;
        [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name="type_curcoating", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(-1)]
        public int type_curcoating { get { return _type_curcoating; } set { _type_curcoating = value; } }
        private int _type_cursign = -1;
        [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name="type_cursign", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(-1)]
        public int type_cursign { get { return _type_cursign; } set { _type_cursign = value; } }
        /// <summary>
        /// Repeated field 17. The list is created with the instance and exposed without a setter,
        /// so Read appends to it and the helpers clear and refill it in place. Any caller holding
        /// the list reference sees those changes. Each element travels as its own length-delimited
        /// entry.
        /// </summary>
        private readonly global::System.Collections.Generic.List<TimeData> _time_coats = new global::System.Collections.Generic.List<TimeData>();
        [global::ProtoBuf.ProtoMember(17, Name="time_coats", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<TimeData> time_coats
        {
          get { return _time_coats; }
        }
  
        /// <summary>
        /// Repeated field 18, built and handled like time_coats but with its own field number and
        /// its own case in Read.
        /// </summary>
        private readonly global::System.Collections.Generic.List<TimeData> _time_signs = new global::System.Collections.Generic.List<TimeData>();
        [global::ProtoBuf.ProtoMember(18, Name="time_signs", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<TimeData> time_signs
        {
          get { return _time_signs; }
        }
  
        /// <summary>
        /// Repeated field 19, handled the same way as the other two lists.
        /// </summary>
        private readonly global::System.Collections.Generic.List<TimeData> _time_equip = new global::System.Collections.Generic.List<TimeData>();
        [global::ProtoBuf.ProtoMember(19, Name="time_equip", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<TimeData> time_equip
        {
          get { return _time_equip; }
        }
  
        /// <summary>
        /// Field 20. Numbering resumes after the three lists, so scalars 20 to 26 are written after
        /// all list entries.
        /// </summary>
        private int _score = -1;
        [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name="score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(-1)]
        public int score { get { return _score; } set { _score = value; } }
        private int _sumlevel = -1;
        [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name="sumlevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(-1)]
        public int sumlevel { get { return _sumlevel; } set { _sumlevel = value; } }
        private int _sellcoin = -1;
        [global::ProtoBuf.ProtoMember(22, IsRequired = false, Name="sellcoin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(-1)]
        public int sellcoin { get { return _sellcoin; } set { _sellcoin = value; } }
        private int _realfighting_value = -1;
        [global::ProtoBuf.ProtoMember(23, IsRequired = false, Name="realfighting_value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(-1)]
        public int realfighting_value { get { return _realfighting_value; } set { _realfighting_value = value; } }
        private int _quality = -1;
        [global::ProtoBuf.ProtoMember(24, IsRequired = false, Name="quality", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(-1)]
        public int quality { get { return _quality; } set { _quality = value; } }
        private int _crit_rate = -1;
        [global::ProtoBuf.ProtoMember(25, IsRequired = false, Name="crit_rate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(-1)]
        public int crit_rate { get { return _crit_rate; } set { _crit_rate = value; } }
        private int _miss_rate = -1;
        [global::ProtoBuf.ProtoMember(26, IsRequired = false, Name="miss_rate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(-1)]
        public int miss_rate { get { return _miss_rate; } set { _miss_rate = value; } }



        /// <summary>
        /// Sets the TankData message identifier. The field initializers have already run, so a new
        /// instance holds type 0, -1 in every other scalar, and three empty lists.
        /// </summary>
        public TankData()
        {
			_MsgId = 2254115878;
        }

        /// <summary>
        /// Uses the same header loop as TimeData.Read, covering 26 fields. Scalars are assigned
        /// straight to their backing fields. List fields create a new TimeData for each entry and
        /// append it, so reading two messages into one instance joins their lists while each scalar
        /// takes the later value.
        /// </summary>
        public override void Read(global::ProtoBuf.ProtoReader reader)
        {

            int num;
            // Each pass handles one scalar field, or one run of consecutive list entries for cases
            // 17 to 19.
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    
                    case 1:
                    {
                        _type = reader.ReadInt32();
                        break;
                    }
                    
                    case 2:
                    {
                        _maxhp = reader.ReadInt32();
                        break;
                    }
                    
                    case 3:
                    {
                        _lefthp = reader.ReadInt32();
                        break;
                    }
                    
                    case 4:
                    {
                        _damage = reader.ReadInt32();
                        break;
                    }
                    
                    case 5:
                    {
                        _speed_move = reader.ReadInt32();
                        break;
                    }
                    
                    case 6:
                    {
                        _reload_cd = reader.ReadInt32();
                        break;
                    }
                    
                    case 7:
                    {
                        _rotation_body = reader.ReadInt32();
                        break;
                    }
                    
                    case 8:
                    {
                        _rotation_turret = reader.ReadInt32();
                        break;
                    }
                    
                    case 9:
                    {
                        _fighting_value = reader.ReadInt32();
                        break;
                    }
                    
                    case 10:
                    {
                        _level_turret = reader.ReadInt32();
                        break;
                    }
                    
                    case 11:
                    {
                        _level_gun = reader.ReadInt32();
                        break;
                    }
                    
                    case 12:
                    {
                        _level_armour = reader.ReadInt32();
                        break;
                    }
                    
                    case 13:
                    {
                        _level_engine = reader.ReadInt32();
                        break;
                    }
                    
                    case 14:
                    {
                        _level_wheel = reader.ReadInt32();
                        break;
                    }
                    
                    case 15:
                    {
                        _type_curcoating = reader.ReadInt32();
                        break;
                    }
                    
                    case 16:
                    {
                        _type_cursign = reader.ReadInt32();
                        break;
                    }
                    
                    // Reads field 17 entries. protobuf-net's TryReadFieldHeader, in the loop
                    // condition, consumes the next header only if it has the same field number. A
                    // run of consecutive entries is therefore read in one pass. A field 17 entry
                    // that appears later, after other fields, comes back into this case through
                    // the outer loop and is still appended.
                    case 17:
                    {
                        // Saves the field number before the nested reads change the reader's
                        // state. The loop condition then tests for another field 17 and not for
                        // whatever field the nested TimeData read last.
                        int fieldNumber = reader.FieldNumber;
                        // The body runs at least once because the header for the first entry was
                        // already read by the outer loop.
                        do
                        {
                            // StartSubItem reads the entry's length prefix and limits the reader
                            // to that length. The nested TimeData.Read loop then gets 0 from
                            // ReadFieldHeader at the end of this entry instead of reading on into
                            // the parent's fields.
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            {
								game_common.net_msg.TimeData _item = new game_common.net_msg.TimeData();
                                // Fills a new element. An empty entry of length 0 ends the nested
                                // loop at once, and the element keeps type 0 and time 0.
                                _item.Read(reader);
								_time_coats.Add(_item);
							}
                            // Pairs with the token from StartSubItem and restores the parent's
                            // reading limit. It must run before the next header is read, or the
                            // reader would stay confined to the finished entry.
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        } while (reader.TryReadFieldHeader(fieldNumber));
                        break;
                    }
                    
                    // Field 18 goes through the same sub-item loop into time_signs. Each case
                    // keeps its own fieldNumber, so runs of different list fields are never mixed.
                    case 18:
                    {
                        int fieldNumber = reader.FieldNumber;
                        do
                        {
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            {
								game_common.net_msg.TimeData _item = new game_common.net_msg.TimeData();
                                _item.Read(reader);
								_time_signs.Add(_item);
							}
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        } while (reader.TryReadFieldHeader(fieldNumber));
                        break;
                    }
                    
                    // Field 19 follows the same loop into time_equip.
                    case 19:
                    {
                        int fieldNumber = reader.FieldNumber;
                        do
                        {
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            {
								game_common.net_msg.TimeData _item = new game_common.net_msg.TimeData();
                                _item.Read(reader);
								_time_equip.Add(_item);
							}
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        } while (reader.TryReadFieldHeader(fieldNumber));
                        break;
                    }
                    
                    // Fields 20 to 26 are plain varint ints again, read like cases 1 to 16.
                    case 20:
                    {
                        _score = reader.ReadInt32();
                        break;
                    }
                    
                    case 21:
                    {
                        _sumlevel = reader.ReadInt32();
                        break;
                    }
                    
                    case 22:
                    {
                        _sellcoin = reader.ReadInt32();
                        break;
                    }
                    
                    case 23:
                    {
                        _realfighting_value = reader.ReadInt32();
                        break;
                    }
                    
                    case 24:
                    {
                        _quality = reader.ReadInt32();
                        break;
                    }
                    
                    case 25:
                    {
                        _crit_rate = reader.ReadInt32();
                        break;
                    }
                    
                    case 26:
                    {
                        _miss_rate = reader.ReadInt32();
                        break;
                    }
                    // Numbers outside 1 to 26 are skipped according to their wire type, so
                    // decoding continues with the next header.
                    default: reader.SkipField(); break;
                }
            }
        }

          
        /// <summary>
        /// Writes fields in ascending number order: scalars 1 to 16, then every element of the
        /// three lists, then scalars 20 to 26. For example, a new TankData with type 3 and maxhp
        /// 100 emits only field 1 with value 3 and field 2 with value 100. All other scalars are
        /// still -1 and the lists are empty.
        /// </summary>
        public override void Write(global::ProtoBuf.ProtoWriter writer)
        {
            // type is compared against 0; the scalars after it are compared against -1, matching
            // each field's initializer.
            if (type != default(int))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt32(type, writer);
            }
            // A negative value other than -1, such as -5, is still written. As a two's-complement
            // varint, a negative int takes ten bytes on the wire.
            if (maxhp != -1)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt32(maxhp, writer);
            }
            if (lefthp != -1)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt32(lefthp, writer);
            }
            if (damage != -1)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt32(damage, writer);
            }
            if (speed_move != -1)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt32(speed_move, writer);
            }
            if (reload_cd != -1)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt32(reload_cd, writer);
            }
            if (rotation_body != -1)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt32(rotation_body, writer);
            }
            if (rotation_turret != -1)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt32(rotation_turret, writer);
            }
            if (fighting_value != -1)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt32(fighting_value, writer);
            }
            if (level_turret != -1)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt32(level_turret, writer);
            }
            if (level_gun != -1)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt32(level_gun, writer);
            }
            if (level_armour != -1)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt32(level_armour, writer);
            }
            if (level_engine != -1)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(13, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt32(level_engine, writer);
            }
            if (level_wheel != -1)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(14, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt32(level_wheel, writer);
            }
            if (type_curcoating != -1)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(15, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt32(type_curcoating, writer);
            }
            if (type_cursign != -1)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(16, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt32(type_cursign, writer);
            }
            // An empty list writes nothing for field 17, which a reader cannot tell apart from an
            // absent list; both read back as empty.
            if (time_coats != null)
            {
                foreach (game_common.net_msg.TimeData item in time_coats)
                {
                    // Each element is a separate field 17 entry with the length-delimited wire
                    // type. Read's case 17 consumes a run of entries like these in one pass.
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(17, global::ProtoBuf.WireType.String, writer);
                    // StartSubItem opens a length-prefixed block for the element. The element's
                    // bytes are written next and EndSubItem records the length, so these three
                    // calls must stay in this order.
                    global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, writer);
                    // The element applies TimeData's own zero-skipping. An element with type 0 and
                    // time 0 is sent as an empty entry but still takes a slot, so the receiver
                    // gets the same number of elements.
                    item.Write(writer);
                                    global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                }
            }
            // All field 18 entries follow all field 17 entries, so on the wire each list forms one
            // unbroken run.
            if (time_signs != null)
            {
                foreach (game_common.net_msg.TimeData item in time_signs)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(18, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, writer);
                    item.Write(writer);
                                    global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                }
            }
            // Field 19 entries are written the same way, after the field 18 entries.
            if (time_equip != null)
            {
                foreach (game_common.net_msg.TimeData item in time_equip)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(19, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, writer);
                    item.Write(writer);
                                    global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                }
            }
            // Scalars 20 to 26 come after the lists but use the same -1 test as fields 2 to 16.
            if (score != -1)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(20, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt32(score, writer);
            }
            if (sumlevel != -1)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(21, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt32(sumlevel, writer);
            }
            if (sellcoin != -1)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(22, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt32(sellcoin, writer);
            }
            if (realfighting_value != -1)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(23, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt32(realfighting_value, writer);
            }
            if (quality != -1)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(24, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt32(quality, writer);
            }
            if (crit_rate != -1)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(25, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt32(crit_rate, writer);
            }
            if (miss_rate != -1)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(26, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt32(miss_rate, writer);
            }
        }

    }
    
    /// <summary>
    /// A flat record with type as field 1 and nine int fields as fields 2 to 10, and no nested
    /// messages. It follows TankData's scalar rules: type is unset at 0 and every other field is
    /// unset at -1.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="TankBlueprintData")]
    public  class TankBlueprintData : global::ProtoBuf.Net.Msg
    {
        
        /// <summary>
        /// As in the other two messages, type is the one field here whose unset value is 0.
        /// </summary>
        private int _type = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        /// <summary>
        /// The initializer, the DefaultValueAttribute and the -1 checks in Write and
        /// TankBlueprintDataHelper.Merge all agree for this field and the eight after it.
        /// </summary>
        private int _level_damage = -1;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="level_damage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(-1)]
        public int level_damage
        {
            get { return _level_damage; }
            set { _level_damage = value; }
        }
        private int _level_maxhp = -1;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="level_maxhp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(-1)]
        public int level_maxhp
        {
            get { return _level_maxhp; }
            set { _level_maxhp = value; }
        }
        private int _level_speed_move = -1;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="level_speed_move", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(-1)]
        public int level_speed_move
        {
            get { return _level_speed_move; }
            set { _level_speed_move = value; }
        }
        private int _level_reload_cd = -1;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name="level_reload_cd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(-1)]
        public int level_reload_cd
        {
            get { return _level_reload_cd; }
            set { _level_reload_cd = value; }
        }
        private int _update_damage = -1;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name="update_damage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(-1)]
        public int update_damage
        {
            get { return _update_damage; }
            set { _update_damage = value; }
        }
        private int _update_maxhp = -1;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name="update_maxhp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(-1)]
        public int update_maxhp
        {
            get { return _update_maxhp; }
            set { _update_maxhp = value; }
        }
        private int _update_speed_move = -1;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name="update_speed_move", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(-1)]
        public int update_speed_move
        {
            get { return _update_speed_move; }
            set { _update_speed_move = value; }
        }
        private int _update_reload_cd = -1;
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name="update_reload_cd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(-1)]
        public int update_reload_cd
        {
            get { return _update_reload_cd; }
            set { _update_reload_cd = value; }
        }
        private int _needcoin = -1;
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name="needcoin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(-1)]
        public int needcoin
        {
            get { return _needcoin; }
            set { _needcoin = value; }
        }



        public TankBlueprintData()
        {
			// Sets this class's message identifier. A new instance holds type 0 and -1 in every
			// other field.
			_MsgId = 3805727805;
        }

        public override void Read(global::ProtoBuf.ProtoReader reader)
        {

            int num;
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    
                    case 1:
                    {
                        _type = reader.ReadInt32();
                        break;
                    }
                    
                    case 2:
                    {
                        _level_damage = reader.ReadInt32();
                        break;
                    }
                    
                    case 3:
                    {
                        _level_maxhp = reader.ReadInt32();
                        break;
                    }
                    
                    case 4:
                    {
                        _level_speed_move = reader.ReadInt32();
                        break;
                    }
                    
                    case 5:
                    {
                        _level_reload_cd = reader.ReadInt32();
                        break;
                    }
                    
                    case 6:
                    {
                        _update_damage = reader.ReadInt32();
                        break;
                    }
                    
                    case 7:
                    {
                        _update_maxhp = reader.ReadInt32();
                        break;
                    }
                    
                    case 8:
                    {
                        _update_speed_move = reader.ReadInt32();
                        break;
                    }
                    
                    case 9:
                    {
                        _update_reload_cd = reader.ReadInt32();
                        break;
                    }
                    
                    case 10:
                    {
                        _needcoin = reader.ReadInt32();
                        break;
                    }
                    default: reader.SkipField(); break;
                }
            }
        }

          
        /// <summary>
        /// Writes fields 1 to 10 in order, skipping type when it is 0 and the others when they are
        /// -1. If a new instance gets level_damage 2 and needcoin 0, only fields 2 and 10 are
        /// emitted, because 0 is a real value for needcoin.
        /// </summary>
        public override void Write(global::ProtoBuf.ProtoWriter writer)
        {
            if (type != default(int))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt32(type, writer);
            }
            if (level_damage != -1)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt32(level_damage, writer);
            }
            if (level_maxhp != -1)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt32(level_maxhp, writer);
            }
            if (level_speed_move != -1)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt32(level_speed_move, writer);
            }
            if (level_reload_cd != -1)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt32(level_reload_cd, writer);
            }
            if (update_damage != -1)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt32(update_damage, writer);
            }
            if (update_maxhp != -1)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt32(update_maxhp, writer);
            }
            if (update_speed_move != -1)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt32(update_speed_move, writer);
            }
            if (update_reload_cd != -1)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt32(update_reload_cd, writer);
            }
            if (needcoin != -1)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt32(needcoin, writer);
            }
        }

    }


    /// <summary>
    /// Static copy and merge helpers for TimeData. Both methods read src and write dest without
    /// checks, so neither argument may be null.
    /// </summary>
    public class TimeDataHelper
    {
        /// <summary>
        /// Assigns both fields unconditionally, zeros included, so dest ends up equal to src.
        /// TankDataHelper uses this to clone each list element.
        /// </summary>
        public static void Copy(TimeData dest, TimeData src)
        {
            dest.type = src.type;
            dest.time = src.time;
        }

        
        /// <summary>
        /// Overwrites a dest field only when src holds a non-zero value. With dest {type 2, time
        /// 50} and src {type 0, time 70}, the result is {type 2, time 70}.
        /// </summary>
        public static void Merge(TimeData dest, TimeData src)
        {
            if (src.type != default(int))
            {
                dest.type = src.type;
            }
            if (src.time != default(uint))
            {
                dest.time = src.time;
            }
        }

    }

    /// <summary>
    /// Static copy and merge helpers for TankData. They use the same unset values that
    /// TankData.Write checks.
    /// </summary>
    public class TankDataHelper
    {
        /// <summary>
        /// Makes dest a field-by-field copy of src, unset values included. A field that is unset in
        /// src therefore resets dest's field to -1, or to 0 for type.
        /// </summary>
        public static void Copy(TankData dest, TankData src)
        {
            dest.type = src.type;
            dest.maxhp = src.maxhp;
            dest.lefthp = src.lefthp;
            dest.damage = src.damage;
            dest.speed_move = src.speed_move;
            dest.reload_cd = src.reload_cd;
            dest.rotation_body = src.rotation_body;
            dest.rotation_turret = src.rotation_turret;
            dest.fighting_value = src.fighting_value;
            dest.level_turret = src.level_turret;
            dest.level_gun = src.level_gun;
            dest.level_armour = src.level_armour;
            dest.level_engine = src.level_engine;
            dest.level_wheel = src.level_wheel;
            dest.type_curcoating = src.type_curcoating;
            dest.type_cursign = src.type_cursign;
			// Lists are cleared and refilled in place because they have no setter. Each element is
			// cloned into a new TimeData, so later changes to src's elements do not show up in
			// dest.
			dest.time_coats.Clear();
			foreach(var _item in src.time_coats)
            {
				 // A new element starts at type 0 and time 0, and the Copy call then overwrites
				 // both fields.
				 game_common.net_msg.TimeData _thisItem = new game_common.net_msg.TimeData();                
				TimeDataHelper.Copy(_thisItem, _item);

				dest.time_coats.Add(_thisItem);
			}
			dest.time_signs.Clear();
			foreach(var _item in src.time_signs)
            {
				 game_common.net_msg.TimeData _thisItem = new game_common.net_msg.TimeData();                
				TimeDataHelper.Copy(_thisItem, _item);

				dest.time_signs.Add(_thisItem);
			}
			dest.time_equip.Clear();
			foreach(var _item in src.time_equip)
            {
				 game_common.net_msg.TimeData _thisItem = new game_common.net_msg.TimeData();                
				TimeDataHelper.Copy(_thisItem, _item);

				dest.time_equip.Add(_thisItem);
			}
            // Scalars 20 to 26 are copied after the lists; the order does not matter because no
            // step reads dest.
            dest.score = src.score;
            dest.sumlevel = src.sumlevel;
            dest.sellcoin = src.sellcoin;
            dest.realfighting_value = src.realfighting_value;
            dest.quality = src.quality;
            dest.crit_rate = src.crit_rate;
            dest.miss_rate = src.miss_rate;
        }

        
        /// <summary>
        /// Overlays src on dest: each scalar is taken from src only when it is not its unset value.
        /// For example, dest {maxhp 100, lefthp 40} merged with src {maxhp -1, lefthp 25} gives
        /// {maxhp 100, lefthp 25}. The three lists do not follow this rule.
        /// </summary>
        public static void Merge(TankData dest, TankData src)
        {
            // type uses the 0 test, so a src type of -1 would be copied.
            if (src.type != default(int))
            {
                dest.type = src.type;
            }
            if (src.maxhp != -1)
            {
                dest.maxhp = src.maxhp;
            }
            if (src.lefthp != -1)
            {
                dest.lefthp = src.lefthp;
            }
            if (src.damage != -1)
            {
                dest.damage = src.damage;
            }
            if (src.speed_move != -1)
            {
                dest.speed_move = src.speed_move;
            }
            if (src.reload_cd != -1)
            {
                dest.reload_cd = src.reload_cd;
            }
            if (src.rotation_body != -1)
            {
                dest.rotation_body = src.rotation_body;
            }
            if (src.rotation_turret != -1)
            {
                dest.rotation_turret = src.rotation_turret;
            }
            if (src.fighting_value != -1)
            {
                dest.fighting_value = src.fighting_value;
            }
            if (src.level_turret != -1)
            {
                dest.level_turret = src.level_turret;
            }
            if (src.level_gun != -1)
            {
                dest.level_gun = src.level_gun;
            }
            if (src.level_armour != -1)
            {
                dest.level_armour = src.level_armour;
            }
            if (src.level_engine != -1)
            {
                dest.level_engine = src.level_engine;
            }
            if (src.level_wheel != -1)
            {
                dest.level_wheel = src.level_wheel;
            }
            if (src.type_curcoating != -1)
            {
                dest.type_curcoating = src.type_curcoating;
            }
            if (src.type_cursign != -1)
            {
                dest.type_cursign = src.type_cursign;
            }
			// Lists are always replaced as a whole, not merged element by element. dest's list is
			// cleared and filled with clones of src's, so a src with an empty time_coats leaves
			// dest's time_coats empty too.
			dest.time_coats.Clear();
			foreach(var _item in src.time_coats)
            {
				 game_common.net_msg.TimeData _thisItem = new game_common.net_msg.TimeData();                
				TimeDataHelper.Copy(_thisItem, _item);

				dest.time_coats.Add(_thisItem);
			}
			dest.time_signs.Clear();
			foreach(var _item in src.time_signs)
            {
				 game_common.net_msg.TimeData _thisItem = new game_common.net_msg.TimeData();                
				TimeDataHelper.Copy(_thisItem, _item);

				dest.time_signs.Add(_thisItem);
			}
			dest.time_equip.Clear();
			foreach(var _item in src.time_equip)
            {
				 game_common.net_msg.TimeData _thisItem = new game_common.net_msg.TimeData();                
				TimeDataHelper.Copy(_thisItem, _item);

				dest.time_equip.Add(_thisItem);
			}
            // The remaining scalars go back to the -1 test.
            if (src.score != -1)
            {
                dest.score = src.score;
            }
            if (src.sumlevel != -1)
            {
                dest.sumlevel = src.sumlevel;
            }
            if (src.sellcoin != -1)
            {
                dest.sellcoin = src.sellcoin;
            }
            if (src.realfighting_value != -1)
            {
                dest.realfighting_value = src.realfighting_value;
            }
            if (src.quality != -1)
            {
                dest.quality = src.quality;
            }
            if (src.crit_rate != -1)
            {
                dest.crit_rate = src.crit_rate;
            }
            if (src.miss_rate != -1)
            {
                dest.miss_rate = src.miss_rate;
            }
        }
    }
    /// <summary>
    /// Static copy and merge helpers for TankBlueprintData. The class has no lists, so both methods
    /// handle scalars only.
    /// </summary>
    public class TankBlueprintDataHelper
    {
        /// <summary>
        /// Copies all ten fields unconditionally, unset values included.
        /// </summary>
        public static void Copy(TankBlueprintData dest, TankBlueprintData src)
        {
            dest.type = src.type;
            dest.level_damage = src.level_damage;
            dest.level_maxhp = src.level_maxhp;
            dest.level_speed_move = src.level_speed_move;
            dest.level_reload_cd = src.level_reload_cd;
            dest.update_damage = src.update_damage;
            dest.update_maxhp = src.update_maxhp;
            dest.update_speed_move = src.update_speed_move;
            dest.update_reload_cd = src.update_reload_cd;
            dest.needcoin = src.needcoin;
        }

        
        /// <summary>
        /// Takes each src field unless it equals its unset value. For example, dest needcoin 300
        /// with src needcoin -1 keeps 300, while src needcoin 0 sets it to 0.
        /// </summary>
        public static void Merge(TankBlueprintData dest, TankBlueprintData src)
        {
            if (src.type != default(int))
            {
                dest.type = src.type;
            }
            // Each of the nine level and update fields from here on uses the same -1 test.
            if (src.level_damage != -1)
            {
                dest.level_damage = src.level_damage;
            }
            if (src.level_maxhp != -1)
            {
                dest.level_maxhp = src.level_maxhp;
            }
            if (src.level_speed_move != -1)
            {
                dest.level_speed_move = src.level_speed_move;
            }
            if (src.level_reload_cd != -1)
            {
                dest.level_reload_cd = src.level_reload_cd;
            }
            if (src.update_damage != -1)
            {
                dest.update_damage = src.update_damage;
            }
            if (src.update_maxhp != -1)
            {
                dest.update_maxhp = src.update_maxhp;
            }
            if (src.update_speed_move != -1)
            {
                dest.update_speed_move = src.update_speed_move;
            }
            if (src.update_reload_cd != -1)
            {
                dest.update_reload_cd = src.update_reload_cd;
            }
            if (src.needcoin != -1)
            {
                dest.needcoin = src.needcoin;
            }
        }
    }
}
