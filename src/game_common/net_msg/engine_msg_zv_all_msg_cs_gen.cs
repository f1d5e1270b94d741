/*
 * Defines ten protobuf messages. Eight carry account, payment, login, banned-address, role-name,
 * guild and shared-data records; MsgNotice carries a notice and MsgKickByServer carries a kick
 * type. Each class puts a fixed id into the inherited _MsgId when it is built, exposes its fields
 * as tagged properties, and overrides Read and Write to decode and encode those fields itself.
 * Write leaves out any field that still equals its default: zero for numbers, the empty string for
 * most strings, and null for three payload strings. Read skips unknown tags. DaemonToolCS_register
 * registers only MsgNotice and MsgKickByServer with a MsgFactory.
 */
#pragma warning disable 1591, 0612
namespace game_common.net_msg
{

    /// <summary>
    /// Holds six fields: a numeric id, two strings, two numbers and a string payload. The payload
    /// is the only field here whose default is null rather than the empty string, so it alone can
    /// tell "unset" from "empty".
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PlayerRecord")]
    public class PlayerRecord : global::ProtoBuf.Net.Msg
    {
        public PlayerRecord()
        {
            // Every PlayerRecord gets this same fixed id in the inherited _MsgId.
            _MsgId = 592973679U;
        }
        /// <summary>
        /// The field starts at zero, which matches both the DefaultValue attribute and the test in
        /// Write, so a record with no player id sends nothing for tag 1.
        /// </summary>
        private uint _playerid = default(uint);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"playerid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint playerid
        {
            get { return _playerid; }
            set { _playerid = value; }
        }
        /// <summary>
        /// The field starts as the empty string, not null. Write compares against that empty
        /// string, so a record with no name writes nothing for tag 2 and reads back as empty.
        /// </summary>
        private string _name = @"";
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(@"")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        /// <summary>
        /// The username uses tag 3 with the same empty-string default and skip rule as name. The
        /// two strings are stored and sent independently.
        /// </summary>
        private string _username = @"";
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"username", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(@"")]
        public string username
        {
            get { return _username; }
            set { _username = value; }
        }
        /// <summary>
        /// The value is an unsigned number with no range check, so any value from 0 to 4294967295
        /// round-trips. Zero is simply omitted.
        /// </summary>
        private uint _gender = default(uint);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"gender", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint gender
        {
            get { return _gender; }
            set { _gender = value; }
        }
        /// <summary>
        /// The value is unsigned 32-bit, so it holds 0 to 4294967295. Zero is treated as absent on
        /// the wire.
        /// </summary>
        private uint _regtime = default(uint);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"regtime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint regtime
        {
            get { return _regtime; }
            set { _regtime = value; }
        }
        /// <summary>
        /// Unlike the other strings, this one starts as null, and Write tests for null. An
        /// explicitly empty payload is therefore still sent as a tag 6 header followed by a zero
        /// length, and it reads back as empty rather than null.
        /// </summary>
        private string _playerdata = null;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"playerdata", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute((string)null)]
        public string playerdata
        {
            get { return _playerdata; }
            set { _playerdata = value; }
        }

        /// <summary>
        /// Maps tags 1 to 6 to properties and skips anything else. ReadString consumes the length
        /// prefix and then that many UTF-8 bytes. A tag seen twice keeps its last value.
        /// </summary>
        public override void Read(global::ProtoBuf.ProtoReader reader)
        {
            int num;
            while ( (num = reader.ReadFieldHeader()) > 0)
                switch (num)
                {
                                case 1:
                                    this.playerid = reader.ReadUInt32();
                                    break;
                                case 2:
                                    this.name = reader.ReadString();
                                    break;
                                case 3:
                                    this.username = reader.ReadString();
                                    break;
                                case 4:
                                    this.gender = reader.ReadUInt32();
                                    break;
                                case 5:
                                    this.regtime = reader.ReadUInt32();
                                    break;
                                case 6:
                                    this.playerdata = reader.ReadString();
                                    break;
                    default:
                        reader.SkipField();
                        break;
                }
        }
        /// <summary>
        /// Numbers go out with the Variant wire type and strings with String, the length-delimited
        /// type. The header byte is the tag shifted left three bits OR the wire type. For example,
        /// tag 2 as String gives (2 &lt;&lt; 3) | 2 = 0x12, and tag 1 as Variant gives 0x08.
        /// </summary>
        public override void Write(global::ProtoBuf.ProtoWriter writer)
        {
            if(this.playerid != default(uint))
            {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteUInt32(this.playerid, writer);
            }
            // The comparison is by string value. A name of "" is skipped, but any non-empty name,
            // even one made only of spaces, is written.
            if(this.name != @"")
            {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(this.name, writer);
            }
            if(this.username != @"")
            {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(this.username, writer);
            }
            if(this.gender != default(uint))
            {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteUInt32(this.gender, writer);
            }
            if(this.regtime != default(uint))
            {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteUInt32(this.regtime, writer);
            }
            // This is a null check rather than an empty check. The empty string is sent, and only
            // null is left out.
            if(this.playerdata != null)
            {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(this.playerdata, writer);
            }
        }
    }

    /// <summary>
    /// Tag 1 is a string here, while most other records in this file put a number at tag 1. Read
    /// and Write both treat tag 1 as a length-delimited String, so they must change together.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PayRecord")]
    public class PayRecord : global::ProtoBuf.Net.Msg
    {
        public PayRecord()
        {
            // Every PayRecord gets this same fixed id in the inherited _MsgId.
            _MsgId = 2978148912U;
        }
        /// <summary>
        /// The field starts empty, so a record with no order id sends nothing for tag 1 and reads
        /// back as the empty string.
        /// </summary>
        private string _orderid = @"";
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"orderid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(@"")]
        public string orderid
        {
            get { return _orderid; }
            set { _orderid = value; }
        }
        private uint _playerid = default(uint);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"playerid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint playerid
        {
            get { return _playerid; }
            set { _playerid = value; }
        }
        private string _username = @"";
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"username", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(@"")]
        public string username
        {
            get { return _username; }
            set { _username = value; }
        }
        /// <summary>
        /// The amount is unsigned, so it cannot be negative. Because Write drops zero, a zero
        /// amount cannot be told apart from an absent one after a round trip.
        /// </summary>
        private uint _money = default(uint);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"money", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint money
        {
            get { return _money; }
            set { _money = value; }
        }
        /// <summary>
        /// The state is sent only when nonzero. A receiver reading a record without tag 5 sees
        /// zero.
        /// </summary>
        private uint _state = default(uint);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint state
        {
            get { return _state; }
            set { _state = value; }
        }
        /// <summary>
        /// This data field defaults to the empty string, unlike the data fields of Guild and
        /// GlobalData, which default to null. An empty data value here is therefore never sent.
        /// </summary>
        private string _data = @"";
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"data", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(@"")]
        public string data
        {
            get { return _data; }
            set { _data = value; }
        }

        /// <summary>
        /// Decodes tag 1 and tags 3 and 6 as strings, and tags 2, 4 and 5 as unsigned varints.
        /// Unknown tags are skipped. Fields not present keep their current values.
        /// </summary>
        public override void Read(global::ProtoBuf.ProtoReader reader)
        {
            int num;
            while ( (num = reader.ReadFieldHeader()) > 0)
                switch (num)
                {
                                case 1:
                                    this.orderid = reader.ReadString();
                                    break;
                                case 2:
                                    this.playerid = reader.ReadUInt32();
                                    break;
                                case 3:
                                    this.username = reader.ReadString();
                                    break;
                                case 4:
                                    this.money = reader.ReadUInt32();
                                    break;
                                case 5:
                                    this.state = reader.ReadUInt32();
                                    break;
                                case 6:
                                    this.data = reader.ReadString();
                                    break;
                    default:
                        reader.SkipField();
                        break;
                }
        }
        /// <summary>
        /// Writes fields in tag order 1 to 6, skipping defaults. A record with only playerid = 7
        /// set encodes as the two bytes 10 07, because tag 2 as Variant gives the header (2
        /// &lt;&lt; 3) | 0 = 0x10.
        /// </summary>
        public override void Write(global::ProtoBuf.ProtoWriter writer)
        {
            if(this.orderid != @"")
            {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(this.orderid, writer);
            }
            if(this.playerid != default(uint))
            {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteUInt32(this.playerid, writer);
            }
            if(this.username != @"")
            {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(this.username, writer);
            }
            if(this.money != default(uint))
            {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteUInt32(this.money, writer);
            }
            if(this.state != default(uint))
            {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteUInt32(this.state, writer);
            }
            if(this.data != @"")
            {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(this.data, writer);
            }
        }
    }

    /// <summary>
    /// Holds three unsigned numbers and no strings, so every field uses the Variant wire type.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RechargeGameMoney")]
    public class RechargeGameMoney : global::ProtoBuf.Net.Msg
    {
        public RechargeGameMoney()
        {
            // Every RechargeGameMoney gets this same fixed id in the inherited _MsgId.
            _MsgId = 3132900614U;
        }
        private uint _player_id = default(uint);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"player_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint player_id
        {
            get { return _player_id; }
            set { _player_id = value; }
        }
        /// <summary>
        /// The class keeps no relation between money_num and game_money_num. Each is stored as
        /// given and sent only when nonzero.
        /// </summary>
        private uint _money_num = default(uint);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"money_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint money_num
        {
            get { return _money_num; }
            set { _money_num = value; }
        }
        private uint _game_money_num = default(uint);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"game_money_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint game_money_num
        {
            get { return _game_money_num; }
            set { _game_money_num = value; }
        }

        /// <summary>
        /// Reads the three numeric tags in any order and skips everything else. An empty body
        /// leaves all three fields at zero.
        /// </summary>
        public override void Read(global::ProtoBuf.ProtoReader reader)
        {
            int num;
            while ( (num = reader.ReadFieldHeader()) > 0)
                switch (num)
                {
                                case 1:
                                    this.player_id = reader.ReadUInt32();
                                    break;
                                case 2:
                                    this.money_num = reader.ReadUInt32();
                                    break;
                                case 3:
                                    this.game_money_num = reader.ReadUInt32();
                                    break;
                    default:
                        reader.SkipField();
                        break;
                }
        }
        /// <summary>
        /// For example, player_id 5, money_num 0 and game_money_num 100 encode as 08 05 18 64. Tag
        /// 2 is left out because it is zero, and tag 3's header is (3 &lt;&lt; 3) | 0 = 0x18.
        /// </summary>
        public override void Write(global::ProtoBuf.ProtoWriter writer)
        {
            if(this.player_id != default(uint))
            {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteUInt32(this.player_id, writer);
            }
            if(this.money_num != default(uint))
            {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteUInt32(this.money_num, writer);
            }
            if(this.game_money_num != default(uint))
            {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteUInt32(this.game_money_num, writer);
            }
        }
    }

    /// <summary>
    /// Holds seven fields, three strings followed by four unsigned numbers. The tag order puts all
    /// strings ahead of the numbers on the wire.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"LoginInfo")]
    public class LoginInfo : global::ProtoBuf.Net.Msg
    {
        public LoginInfo()
        {
            // Every LoginInfo gets this same fixed id in the inherited _MsgId.
            _MsgId = 3074513723U;
        }
        private string _username = @"";
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"username", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(@"")]
        public string username
        {
            get { return _username; }
            set { _username = value; }
        }
        /// <summary>
        /// "from" is only a contextual keyword in C#, so it can serve as a property name outside
        /// query expressions. It starts empty and is skipped by Write while empty.
        /// </summary>
        private string _from = @"";
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"from", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(@"")]
        public string from
        {
            get { return _from; }
            set { _from = value; }
        }
        /// <summary>
        /// "to" follows the same empty-string default and skip rule as "from", under tag 3.
        /// </summary>
        private string _to = @"";
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"to", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(@"")]
        public string to
        {
            get { return _to; }
            set { _to = value; }
        }
        /// <summary>
        /// This is an unsigned varint, and a value of zero is not sent. A code of 0 therefore reads
        /// back the same as no code.
        /// </summary>
        private uint _verifycode = default(uint);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"verifycode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint verifycode
        {
            get { return _verifycode; }
            set { _verifycode = value; }
        }
        private uint _lineid = default(uint);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"lineid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint lineid
        {
            get { return _lineid; }
            set { _lineid = value; }
        }
        /// <summary>
        /// Like lineid, this is sent only when nonzero. It is read back with ReadUInt32, so values
        /// above 2147483647 are kept intact.
        /// </summary>
        private uint _areaid = default(uint);
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"areaid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint areaid
        {
            get { return _areaid; }
            set { _areaid = value; }
        }
        /// <summary>
        /// This uses tag 7, the highest tag in this message. Zero is not written.
        /// </summary>
        private uint _ban_chat_time = default(uint);
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"ban_chat_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint ban_chat_time
        {
            get { return _ban_chat_time; }
            set { _ban_chat_time = value; }
        }

        /// <summary>
        /// Maps tags 1 to 3 to strings and 4 to 7 to unsigned numbers. Unknown tags are skipped.
        /// Missing tags leave the current values in place.
        /// </summary>
        public override void Read(global::ProtoBuf.ProtoReader reader)
        {
            int num;
            while ( (num = reader.ReadFieldHeader()) > 0)
                switch (num)
                {
                                case 1:
                                    this.username = reader.ReadString();
                                    break;
                                case 2:
                                    this.from = reader.ReadString();
                                    break;
                                case 3:
                                    this.to = reader.ReadString();
                                    break;
                                case 4:
                                    this.verifycode = reader.ReadUInt32();
                                    break;
                                case 5:
                                    this.lineid = reader.ReadUInt32();
                                    break;
                                case 6:
                                    this.areaid = reader.ReadUInt32();
                                    break;
                                case 7:
                                    this.ban_chat_time = reader.ReadUInt32();
                                    break;
                    default:
                        reader.SkipField();
                        break;
                }
        }
        /// <summary>
        /// Emits the non-empty strings first and then the nonzero numbers, all in tag order. A
        /// LoginInfo with only areaid = 2 encodes as the bytes 30 02.
        /// </summary>
        public override void Write(global::ProtoBuf.ProtoWriter writer)
        {
            if(this.username != @"")
            {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(this.username, writer);
            }
            if(this.from != @"")
            {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(this.from, writer);
            }
            if(this.to != @"")
            {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(this.to, writer);
            }
            if(this.verifycode != default(uint))
            {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteUInt32(this.verifycode, writer);
            }
            if(this.lineid != default(uint))
            {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteUInt32(this.lineid, writer);
            }
            if(this.areaid != default(uint))
            {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteUInt32(this.areaid, writer);
            }
            if(this.ban_chat_time != default(uint))
            {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteUInt32(this.ban_chat_time, writer);
            }
        }
    }

    /// <summary>
    /// Holds a numeric id, an address held as text rather than as a number, and an unsigned time
    /// value.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ForbiddenIp")]
    public class ForbiddenIp : global::ProtoBuf.Net.Msg
    {
        public ForbiddenIp()
        {
            // Every ForbiddenIp gets this same fixed id in the inherited _MsgId.
            _MsgId = 2393698680U;
        }
        private uint _id = default(uint);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// The address is stored exactly as given, with no parsing or format check. An empty
        /// address is not sent.
        /// </summary>
        private string _ip = @"";
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"ip", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(@"")]
        public string ip
        {
            get { return _ip; }
            set { _ip = value; }
        }
        /// <summary>
        /// The value is unsigned with no range check. Zero is left out by Write and reads back as
        /// zero.
        /// </summary>
        private uint _forbiddentime = default(uint);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"forbiddentime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint forbiddentime
        {
            get { return _forbiddentime; }
            set { _forbiddentime = value; }
        }

        /// <summary>
        /// Reads tag 1 and tag 3 as varints and tag 2 as a string. Other tags are skipped.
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
                                    this.ip = reader.ReadString();
                                    break;
                                case 3:
                                    this.forbiddentime = reader.ReadUInt32();
                                    break;
                    default:
                        reader.SkipField();
                        break;
                }
        }
        /// <summary>
        /// Writes id, ip and forbiddentime in that order, skipping zero numbers and an empty
        /// address.
        /// </summary>
        public override void Write(global::ProtoBuf.ProtoWriter writer)
        {
            if(this.id != default(uint))
            {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteUInt32(this.id, writer);
            }
            if(this.ip != @"")
            {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(this.ip, writer);
            }
            if(this.forbiddentime != default(uint))
            {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteUInt32(this.forbiddentime, writer);
            }
        }
    }

    /// <summary>
    /// Carries a single string field, so its encoded body is either empty or one header, a length
    /// and the text.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PlayerRoleName")]
    public class PlayerRoleName : global::ProtoBuf.Net.Msg
    {
        public PlayerRoleName()
        {
            // Every PlayerRoleName gets this same fixed id in the inherited _MsgId.
            _MsgId = 2099817387U;
        }
        private string _rolename = @"";
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"rolename", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(@"")]
        public string rolename
        {
            get { return _rolename; }
            set { _rolename = value; }
        }

        /// <summary>
        /// Only tag 1 is recognised, and every other tag is skipped. A body that repeats tag 1 ends
        /// with the last name read.
        /// </summary>
        public override void Read(global::ProtoBuf.ProtoReader reader)
        {
            int num;
            while ( (num = reader.ReadFieldHeader()) > 0)
                switch (num)
                {
                                case 1:
                                    this.rolename = reader.ReadString();
                                    break;
                    default:
                        reader.SkipField();
                        break;
                }
        }
        /// <summary>
        /// An empty rolename writes nothing, leaving a zero-byte body. A name such as "ab" writes
        /// the bytes 0A 02 61 62.
        /// </summary>
        public override void Write(global::ProtoBuf.ProtoWriter writer)
        {
            if(this.rolename != @"")
            {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(this.rolename, writer);
            }
        }
    }

    /// <summary>
    /// The data field uses tag 3 and nothing uses tag 2, so a tag 2 field from a peer falls into
    /// Read's default branch and is skipped.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Guild")]
    public class Guild : global::ProtoBuf.Net.Msg
    {
        public Guild()
        {
            // Every Guild gets this same fixed id in the inherited _MsgId.
            _MsgId = 473524088U;
        }
        private string _name = @"";
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(@"")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        /// <summary>
        /// The field starts as null, so an unset payload is left out, while an empty string set on
        /// purpose is still written with a zero length.
        /// </summary>
        private string _data = null;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"data", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute((string)null)]
        public string data
        {
            get { return _data; }
            set { _data = value; }
        }

        /// <summary>
        /// Reads tags 1 and 3 as strings and skips every other tag, including tag 2.
        /// </summary>
        public override void Read(global::ProtoBuf.ProtoReader reader)
        {
            int num;
            while ( (num = reader.ReadFieldHeader()) > 0)
                switch (num)
                {
                                case 1:
                                    this.name = reader.ReadString();
                                    break;
                                case 3:
                                    this.data = reader.ReadString();
                                    break;
                    default:
                        reader.SkipField();
                        break;
                }
        }
        /// <summary>
        /// Writes name when it is non-empty and data when it is non-null, in tag order 1 then 3.
        /// </summary>
        public override void Write(global::ProtoBuf.ProtoWriter writer)
        {
            if(this.name != @"")
            {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(this.name, writer);
            }
            if(this.data != null)
            {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(this.data, writer);
            }
        }
    }

    /// <summary>
    /// This has the same shape as Guild except that data uses tag 2. A Guild body read as
    /// GlobalData would keep its name but drop its data, because tag 3 is skipped here.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"GlobalData")]
    public class GlobalData : global::ProtoBuf.Net.Msg
    {
        public GlobalData()
        {
            // Every GlobalData gets this same fixed id in the inherited _MsgId.
            _MsgId = 3523550885U;
        }
        private string _name = @"";
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(@"")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        /// <summary>
        /// This null default lets a receiver tell a payload that was never set (null) from one set
        /// to empty ("").
        /// </summary>
        private string _data = null;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"data", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute((string)null)]
        public string data
        {
            get { return _data; }
            set { _data = value; }
        }

        /// <summary>
        /// Reads tags 1 and 2 as strings. Other tags are skipped.
        /// </summary>
        public override void Read(global::ProtoBuf.ProtoReader reader)
        {
            int num;
            while ( (num = reader.ReadFieldHeader()) > 0)
                switch (num)
                {
                                case 1:
                                    this.name = reader.ReadString();
                                    break;
                                case 2:
                                    this.data = reader.ReadString();
                                    break;
                    default:
                        reader.SkipField();
                        break;
                }
        }
        /// <summary>
        /// Writes name only when it is non-empty and data whenever it is non-null.
        /// </summary>
        public override void Write(global::ProtoBuf.ProtoWriter writer)
        {
            if(this.name != @"")
            {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(this.name, writer);
            }
            if(this.data != null)
            {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(this.data, writer);
            }
        }
    }

    /// <summary>
    /// Only the static Register method does any work. It covers just the two notice types below,
    /// not the other classes in this file.
    /// </summary>
    public class DaemonToolCS_register { public DaemonToolCS_register() {}
        /// <summary>
        /// Registers MsgNotice and then MsgKickByServer with the given factory, one RegCreator call
        /// each.
        /// </summary>
        public static void Register(global::ProtoBuf.Net.MsgFactory factory)
        {
            factory.RegCreator<MsgNotice>();
            factory.RegCreator<MsgKickByServer>();
            }
    }

    /// <summary>
    /// Pairs an unsigned type with a notice string. Both are omitted from the wire when they hold
    /// their defaults.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MsgNotice")]
    public class MsgNotice : global::ProtoBuf.Net.Msg
    {
        public MsgNotice()
        {
            // Every MsgNotice gets this same fixed id in the inherited _MsgId.
            _MsgId = 910908544U;
        }
        private uint _type = default(uint);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint type
        {
            get { return _type; }
            set { _type = value; }
        }
        private string _notice = @"";
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"notice", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(@"")]
        public string notice
        {
            get { return _notice; }
            set { _notice = value; }
        }

        /// <summary>
        /// Reads tag 1 as a number and tag 2 as a string, and skips anything else.
        /// </summary>
        public override void Read(global::ProtoBuf.ProtoReader reader)
        {
            int num;
            while ( (num = reader.ReadFieldHeader()) > 0)
                switch (num)
                {
                                case 1:
                                    this.type = reader.ReadUInt32();
                                    break;
                                case 2:
                                    this.notice = reader.ReadString();
                                    break;
                    default:
                        reader.SkipField();
                        break;
                }
        }
        /// <summary>
        /// A notice with type 0 and text "hi" writes only tag 2, as the bytes 12 02 68 69. A
        /// receiver reads the type back as zero.
        /// </summary>
        public override void Write(global::ProtoBuf.ProtoWriter writer)
        {
            if(this.type != default(uint))
            {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteUInt32(this.type, writer);
            }
            if(this.notice != @"")
            {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(this.notice, writer);
            }
        }
    }

    /// <summary>
    /// Carries a single unsigned type. A kick with type 0 has an empty body and reads back as type
    /// 0.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MsgKickByServer")]
    public class MsgKickByServer : global::ProtoBuf.Net.Msg
    {
        public MsgKickByServer()
        {
            // Every MsgKickByServer gets this same fixed id in the inherited _MsgId.
            _MsgId = 3696311290U;
        }
        private uint _type = default(uint);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint type
        {
            get { return _type; }
            set { _type = value; }
        }

        /// <summary>
        /// Reads tag 1 and skips all other tags, so extra fields from a peer are ignored.
        /// </summary>
        public override void Read(global::ProtoBuf.ProtoReader reader)
        {
            int num;
            while ( (num = reader.ReadFieldHeader()) > 0)
                switch (num)
                {
                                case 1:
                                    this.type = reader.ReadUInt32();
                                    break;
                    default:
                        reader.SkipField();
                        break;
                }
        }
        /// <summary>
        /// Writes the header 0x08 followed by the varint type, but only when the type is nonzero. A
        /// type of 3 gives the bytes 08 03.
        /// </summary>
        public override void Write(global::ProtoBuf.ProtoWriter writer)
        {
            if(this.type != default(uint))
            {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteUInt32(this.type, writer);
            }
        }
    }
}
#pragma warning restore 1591, 0612
