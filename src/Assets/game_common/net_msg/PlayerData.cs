/*
 * Holds one player's record as public fields and lists, and converts it to and from the protobuf
 * wire format by hand. The constructor stamps a fixed message id into the inherited _MsgId. Read
 * walks the incoming field headers and assigns or appends by field number. Write emits the fields
 * in ascending number order and leaves out any scalar equal to its initializer, so the receiver's
 * own initializers restore it. Nested records (TankData, QuestData, MailData, TankBlueprintData,
 * BagData) are handed to their own Read and Write inside sub-item brackets. Read fills the
 * instance it is called on, so its lists grow across calls instead of being reset.
 */
namespace game_common.net_msg {
  /// <summary>
  /// Every field is public and mutable: callers set values before Write and read them after Read.
  /// The ProtoMember attributes carry the same numbers, wire formats and defaults that the
  /// hand-written Read and Write use, so a changed number or default has to be changed in the
  /// attribute, the switch case and the Write test together.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PlayerData")]
  public class PlayerData : ProtoBuf.Net.Msg {
    /// <summary>
    /// Unsigned fields like this one travel as plain varints. Write never sends zero, and Read
    /// leaves an absent field at its initializer, so a receiver cannot tell a zero id from an id
    /// that was never sent.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"playerid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint playerid = default(uint);
    /// <summary>
    /// String fields start as the empty string. Write leaves out "", so an empty name costs no
    /// bytes, and Read keeps "" when field 2 is absent.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string name = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"username", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string username = "";
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"gender", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint gender = default(uint);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"regtime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint regtime = default(uint);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"gmflag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint gmflag = default(uint);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint level = default(uint);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"headtype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint headtype = default(uint);
    /// <summary>
    /// The numbers jump from 8 to 12 here, and later skip 13. Read has no case for 9, 10, 11 or 13,
    /// so such fields reach SkipField and are dropped.
    /// </summary>
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"platformid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint platformid = default(uint);
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"areaid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint areaid = default(uint);
    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"reg_areaid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint reg_areaid = default(uint);
    [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"login_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint login_times = default(uint);
    [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"login_sec", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint login_sec = default(uint);
    [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"last_login_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint last_login_time = default(uint);
    [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"game_time_of_day", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint game_time_of_day = default(uint);
    [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"last_login_line", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint last_login_line = default(uint);
    [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name=@"goldnum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint goldnum = default(uint);
    [global::ProtoBuf.ProtoMember(22, IsRequired = false, Name=@"coinnum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint coinnum = default(uint);
    [global::ProtoBuf.ProtoMember(23, IsRequired = false, Name=@"goldhistory", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint goldhistory = default(uint);
    [global::ProtoBuf.ProtoMember(24, IsRequired = false, Name=@"coinhistory", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint coinhistory = default(uint);
    /// <summary>
    /// This is the only double field. Despite the TwosComplement format in its attribute, the
    /// hand-written path writes it as an 8-byte Fixed64 and reads it back with ReadDouble.
    /// </summary>
    [global::ProtoBuf.ProtoMember(25, IsRequired = false, Name=@"experience", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(double))]
    public double experience = default(double);
    /// <summary>
    /// Signed int fields also use a varint. Under protobuf encoding a negative value such as -1 is
    /// sign-extended and takes ten bytes, while small positive values take one.
    /// </summary>
    [global::ProtoBuf.ProtoMember(26, IsRequired = false, Name=@"energy", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int energy = default(int);
    /// <summary>
    /// This repeated message field has no DefaultValue. The list is readonly, so the object is
    /// created once here and Read only appends to it; an empty list puts nothing on the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(27, Name=@"tankdata", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public readonly global::System.Collections.Generic.List<game_common.net_msg.TankData> tankdata = new global::System.Collections.Generic.List<game_common.net_msg.TankData>();
  
    [global::ProtoBuf.ProtoMember(28, IsRequired = false, Name=@"fighting_value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int fighting_value = default(int);
    [global::ProtoBuf.ProtoMember(29, IsRequired = false, Name=@"curtanktype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int curtanktype = default(int);
    [global::ProtoBuf.ProtoMember(30, IsRequired = false, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int score = default(int);
    /// <summary>
    /// Quest records are kept in arrival order. Each QuestData decodes itself inside Read's
    /// sub-item bracket for field 31.
    /// </summary>
    [global::ProtoBuf.ProtoMember(31, Name=@"questdata", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public readonly global::System.Collections.Generic.List<game_common.net_msg.QuestData> questdata = new global::System.Collections.Generic.List<game_common.net_msg.QuestData>();
  
    [global::ProtoBuf.ProtoMember(32, IsRequired = false, Name=@"last_quest_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint last_quest_time = default(uint);
    [global::ProtoBuf.ProtoMember(33, IsRequired = false, Name=@"cur_quest_wave", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int cur_quest_wave = default(int);
    /// <summary>
    /// Unlike the other strings, this one starts as null, and Write tests only for null. An empty
    /// string is therefore still sent as field 34 with length zero, and a receiver that reads it
    /// ends up with "" rather than null.
    /// </summary>
    [global::ProtoBuf.ProtoMember(34, IsRequired = false, Name=@"activity_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public string activity_data = default(string);
    [global::ProtoBuf.ProtoMember(35, IsRequired = false, Name=@"cal_energy_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint cal_energy_time = default(uint);
    [global::ProtoBuf.ProtoMember(36, IsRequired = false, Name=@"logout_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint logout_time = default(uint);
    /// <summary>
    /// Mail entries are appended one MailData per field-37 occurrence. Their order on the wire is
    /// the list order at Write time.
    /// </summary>
    [global::ProtoBuf.ProtoMember(37, Name=@"mail", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public readonly global::System.Collections.Generic.List<game_common.net_msg.MailData> mail = new global::System.Collections.Generic.List<game_common.net_msg.MailData>();
  
    [global::ProtoBuf.ProtoMember(38, IsRequired = false, Name=@"platform_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string platform_name = "";
    [global::ProtoBuf.ProtoMember(39, IsRequired = false, Name=@"totalmoney", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint totalmoney = default(uint);
    [global::ProtoBuf.ProtoMember(40, IsRequired = false, Name=@"first_pay_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint first_pay_time = default(uint);
    [global::ProtoBuf.ProtoMember(41, IsRequired = false, Name=@"last_pay_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint last_pay_time = default(uint);
    [global::ProtoBuf.ProtoMember(42, IsRequired = false, Name=@"login_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint login_level = default(uint);
    /// <summary>
    /// Read accepts this repeated uint list in both the packed layout and the one-header-per-value
    /// layout, but Write always uses one header per value.
    /// </summary>
    [global::ProtoBuf.ProtoMember(43, Name=@"gm_add_item_ids", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public readonly global::System.Collections.Generic.List<uint> gm_add_item_ids = new global::System.Collections.Generic.List<uint>();
  
    /// <summary>
    /// Each string in this list and in voucher_request is written under its own header. Duplicates
    /// and empty strings are kept as separate entries both ways.
    /// </summary>
    [global::ProtoBuf.ProtoMember(44, Name=@"voucher_used", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public readonly global::System.Collections.Generic.List<string> voucher_used = new global::System.Collections.Generic.List<string>();
  
    [global::ProtoBuf.ProtoMember(45, Name=@"voucher_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public readonly global::System.Collections.Generic.List<string> voucher_request = new global::System.Collections.Generic.List<string>();
  
    [global::ProtoBuf.ProtoMember(46, IsRequired = false, Name=@"guild_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string guild_name = "";
    [global::ProtoBuf.ProtoMember(47, IsRequired = false, Name=@"contribution", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint contribution = default(uint);
    [global::ProtoBuf.ProtoMember(48, IsRequired = false, Name=@"contribution_day", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint contribution_day = default(uint);
    [global::ProtoBuf.ProtoMember(49, IsRequired = false, Name=@"fighting_capacity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint fighting_capacity = default(uint);
    [global::ProtoBuf.ProtoMember(50, IsRequired = false, Name=@"viplevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint viplevel = default(uint);
    [global::ProtoBuf.ProtoMember(51, IsRequired = false, Name=@"apply_guild", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string apply_guild = "";
    [global::ProtoBuf.ProtoMember(52, IsRequired = false, Name=@"vipexp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint vipexp = default(uint);
    /// <summary>
    /// Field 53 has no member. Like 9 to 11 and 13, it falls to the default case in Read.
    /// </summary>
    [global::ProtoBuf.ProtoMember(54, IsRequired = false, Name=@"last_score_in_ranklist", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int last_score_in_ranklist = default(int);
    [global::ProtoBuf.ProtoMember(55, IsRequired = false, Name=@"competition_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint competition_level = default(uint);
    [global::ProtoBuf.ProtoMember(56, IsRequired = false, Name=@"game_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint game_times = default(uint);
    [global::ProtoBuf.ProtoMember(57, IsRequired = false, Name=@"kill_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint kill_count = default(uint);
    [global::ProtoBuf.ProtoMember(58, IsRequired = false, Name=@"destroy_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint destroy_count = default(uint);
    [global::ProtoBuf.ProtoMember(59, IsRequired = false, Name=@"win_rate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint win_rate = default(uint);
    [global::ProtoBuf.ProtoMember(60, IsRequired = false, Name=@"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string info = "";
    [global::ProtoBuf.ProtoMember(61, Name=@"blueprintdata", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public readonly global::System.Collections.Generic.List<game_common.net_msg.TankBlueprintData> blueprintdata = new global::System.Collections.Generic.List<game_common.net_msg.TankBlueprintData>();
  
    /// <summary>
    /// This list uses the same TankData element type as tankdata but its own field number, 62, so
    /// the two lists never mix on the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(62, Name=@"maketanktemp", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public readonly global::System.Collections.Generic.List<game_common.net_msg.TankData> maketanktemp = new global::System.Collections.Generic.List<game_common.net_msg.TankData>();
  
    [global::ProtoBuf.ProtoMember(63, IsRequired = false, Name=@"guild_flag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint guild_flag = default(uint);
    /// <summary>
    /// Bag entries are decoded one BagData per field-64 occurrence and appended in the order they
    /// arrive.
    /// </summary>
    [global::ProtoBuf.ProtoMember(64, Name=@"bagdata", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public readonly global::System.Collections.Generic.List<game_common.net_msg.BagData> bagdata = new global::System.Collections.Generic.List<game_common.net_msg.BagData>();
  
    /// <summary>
    /// This is the only scalar whose initializer is not zero. It starts at 3, Write skips it only
    /// when it is 3, and a receiver that sees no field 65 keeps 3. For example, 0 is sent because 0
    /// != 3 and round-trips as 0, while 3 is never sent yet still arrives as 3.
    /// </summary>
    [global::ProtoBuf.ProtoMember(65, IsRequired = false, Name=@"limittanknum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(typeof(int), "3")]
    public int limittanknum = (int)3;
  
    /// <summary>
    /// Sets the inherited _MsgId on every instance, including the fresh instances that Read fills.
    /// The value is used as given and nothing in this class reads it back.
    /// </summary>
    public PlayerData() { _MsgId=593835463; }
  
    /// <summary>
    /// Fills this instance from the reader until ReadFieldHeader returns zero, which marks the end
    /// of the data or of the enclosing sub-item. Fields may arrive in any order. A scalar seen
    /// twice keeps its last value, a repeated field appends every element, and anything without a
    /// case is skipped. Nothing is cleared first, so reading into a used instance adds to its lists
    /// and keeps old scalars that the new data does not mention.
    /// </summary>
    public override void Read (global::ProtoBuf.ProtoReader reader) {
  		int fieldNumber;
  
  		// ReadFieldHeader consumes the tag and returns its field number; the wire type stays
  		// available on reader.WireType for the case that follows. A return of zero ends the loop.
  		while((fieldNumber = reader.ReadFieldHeader()) > 0) {
  			switch (fieldNumber) {
                    case 1:
  						// ReadUInt32 decodes the varint that WriteUInt32 in Write lays down. Each
  						// case must use the read call that matches its Write counterpart, or the
  						// bytes of that field are misread.
  						playerid = reader.ReadUInt32();
                        break;
            case 2:
  						// ReadString replaces the initial "" outright. A second field-2 entry
  						// would replace it again.
  						name = reader.ReadString();
                        break;
            case 3:
  						username = reader.ReadString();
                        break;
            case 4:
  						gender = reader.ReadUInt32();
                        break;
            case 5:
  						regtime = reader.ReadUInt32();
                        break;
            case 6:
  						gmflag = reader.ReadUInt32();
                        break;
            case 7:
  						level = reader.ReadUInt32();
                        break;
            case 8:
  						headtype = reader.ReadUInt32();
                        break;
            case 12:
  						platformid = reader.ReadUInt32();
                        break;
            case 14:
  						areaid = reader.ReadUInt32();
                        break;
            case 15:
  						reg_areaid = reader.ReadUInt32();
                        break;
            case 16:
  						login_times = reader.ReadUInt32();
                        break;
            case 17:
  						login_sec = reader.ReadUInt32();
                        break;
            case 18:
  						last_login_time = reader.ReadUInt32();
                        break;
            case 19:
  						game_time_of_day = reader.ReadUInt32();
                        break;
            case 20:
  						last_login_line = reader.ReadUInt32();
                        break;
            case 21:
  						goldnum = reader.ReadUInt32();
                        break;
            case 22:
  						coinnum = reader.ReadUInt32();
                        break;
            case 23:
  						goldhistory = reader.ReadUInt32();
                        break;
            case 24:
  						coinhistory = reader.ReadUInt32();
                        break;
            case 25:
  						// Eight fixed bytes are read here, matching the Fixed64 header Write puts
  						// on field 25.
  						experience = reader.ReadDouble();
                        break;
            case 26:
  						// ReadInt32 takes back the sign-extended varint, so -1 written as ten
  						// bytes returns as -1.
  						energy = reader.ReadInt32();
                        break;
            case 27:
                        // Repeated messages are read as a batch. The outer loop has already
                        // consumed the header of the first element, and TryReadFieldHeader(27)
                        // consumes the next header only if it is 27 again; otherwise it leaves
                        // that header for the outer loop. Three adjacent tank records are thus
                        // read in three turns of this do-while. A field-27 entry that arrives
                        // later, after other fields, starts a new batch and is appended after the
                        // earlier ones.
                        do {
                            // StartSubItem reads the length prefix and limits the reader to that
                            // span. This makes the nested Read loop stop at the end of one
                            // TankData instead of running on into this message's later fields.
                            var subBuilder27 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            // A new TankData is created for every element, so entries never share
                            // state. Its own Read runs entirely inside the span set by
                            // StartSubItem.
                            global::game_common.net_msg.TankData item27 = new global::game_common.net_msg.TankData(); item27.Read(reader);
                            tankdata.Add(item27);
                            // EndSubItem restores the outer limit using the token returned by
                            // StartSubItem. The two calls must pair one for one and in this order,
                            // or the outer reader is left positioned wrongly.
                            global::ProtoBuf.ProtoReader.EndSubItem(subBuilder27, reader);
                        } while (reader.TryReadFieldHeader(27));
                        break;
            case 28:
  						fighting_value = reader.ReadInt32();
                        break;
            case 29:
  						curtanktype = reader.ReadInt32();
                        break;
            case 30:
  						score = reader.ReadInt32();
                        break;
            case 31:
                        // Same batch pattern as field 27, for QuestData under field 31.
                        do {
                            var subBuilder31 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            global::game_common.net_msg.QuestData item31 = new global::game_common.net_msg.QuestData(); item31.Read(reader);
                            questdata.Add(item31);
                            global::ProtoBuf.ProtoReader.EndSubItem(subBuilder31, reader);
                        } while (reader.TryReadFieldHeader(31));
                        break;
            case 32:
  						last_quest_time = reader.ReadUInt32();
                        break;
            case 33:
  						cur_quest_wave = reader.ReadInt32();
                        break;
            case 34:
  						// Reading this field always yields a non-null string, even when the sent
  						// value was empty.
  						activity_data = reader.ReadString();
                        break;
            case 35:
  						cal_energy_time = reader.ReadUInt32();
                        break;
            case 36:
  						logout_time = reader.ReadUInt32();
                        break;
            case 37:
                        // Same batch pattern for MailData under field 37: one bracketed sub-item
                        // per mail entry, appended in arrival order.
                        do {
                            var subBuilder37 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            global::game_common.net_msg.MailData item37 = new global::game_common.net_msg.MailData(); item37.Read(reader);
                            mail.Add(item37);
                            global::ProtoBuf.ProtoReader.EndSubItem(subBuilder37, reader);
                        } while (reader.TryReadFieldHeader(37));
                        break;
            case 38:
  						platform_name = reader.ReadString();
                        break;
            case 39:
  						totalmoney = reader.ReadUInt32();
                        break;
            case 40:
  						first_pay_time = reader.ReadUInt32();
                        break;
            case 41:
  						last_pay_time = reader.ReadUInt32();
                        break;
            case 42:
  						login_level = reader.ReadUInt32();
                        break;
            case 43:
  						// A String wire type on field 43 means the packed form: one header, then a
  						// length, then a run of varints. Any other wire type means each value came
  						// with its own header, as Write produces it.
  						if(reader.WireType != global::ProtoBuf.WireType.String) {
  							do {
                                // In the unpacked form the value is read straight after its
                                // header, and TryReadFieldHeader(43) pulls in any directly
                                // following field-43 entries.
                                gm_add_item_ids.Add(reader.ReadUInt32());
                            } while (reader.TryReadFieldHeader(43));
                        } else {
  							// The packed block is bracketed like a nested message, so the loop
  							// below stops at the end of its length.
  							var subBuilder43 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
  							// HasSubValue reports whether bytes remain inside the packed span. For
  							// example, a span holding varints 5 and 7 yields two appends, and an
  							// empty span yields none.
  							while(global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, reader)) {
                                   gm_add_item_ids.Add(reader.ReadUInt32());
                            }
                            global::ProtoBuf.ProtoReader.EndSubItem(subBuilder43, reader);
                        }
                        break;
            case 44:
                        do {
                            // Each string arrives under its own field-44 header, and adjacent ones
                            // are gathered in this loop. Field 45 below works the same way.
                            voucher_used.Add(reader.ReadString());
                        } while (reader.TryReadFieldHeader(44));
                        break;
            case 45:
                        do {
                            voucher_request.Add(reader.ReadString());
                        } while (reader.TryReadFieldHeader(45));
                        break;
            case 46:
  						guild_name = reader.ReadString();
                        break;
            case 47:
  						contribution = reader.ReadUInt32();
                        break;
            case 48:
  						contribution_day = reader.ReadUInt32();
                        break;
            case 49:
  						fighting_capacity = reader.ReadUInt32();
                        break;
            case 50:
  						viplevel = reader.ReadUInt32();
                        break;
            case 51:
  						apply_guild = reader.ReadString();
                        break;
            case 52:
  						vipexp = reader.ReadUInt32();
                        break;
            case 54:
  						last_score_in_ranklist = reader.ReadInt32();
                        break;
            case 55:
  						competition_level = reader.ReadUInt32();
                        break;
            case 56:
  						game_times = reader.ReadUInt32();
                        break;
            case 57:
  						kill_count = reader.ReadUInt32();
                        break;
            case 58:
  						destroy_count = reader.ReadUInt32();
                        break;
            case 59:
  						win_rate = reader.ReadUInt32();
                        break;
            case 60:
  						info = reader.ReadString();
                        break;
            case 61:
                        // Same batch pattern for TankBlueprintData under field 61.
                        do {
                            var subBuilder61 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            global::game_common.net_msg.TankBlueprintData item61 = new global::game_common.net_msg.TankBlueprintData(); item61.Read(reader);
                            blueprintdata.Add(item61);
                            global::ProtoBuf.ProtoReader.EndSubItem(subBuilder61, reader);
                        } while (reader.TryReadFieldHeader(61));
                        break;
            case 62:
                        // Same batch pattern for field 62. It creates TankData like field 27 but
                        // appends to maketanktemp.
                        do {
                            var subBuilder62 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            global::game_common.net_msg.TankData item62 = new global::game_common.net_msg.TankData(); item62.Read(reader);
                            maketanktemp.Add(item62);
                            global::ProtoBuf.ProtoReader.EndSubItem(subBuilder62, reader);
                        } while (reader.TryReadFieldHeader(62));
                        break;
            case 63:
  						guild_flag = reader.ReadUInt32();
                        break;
            case 64:
                        // Same batch pattern for BagData under field 64.
                        do {
                            var subBuilder64 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            global::game_common.net_msg.BagData item64 = new global::game_common.net_msg.BagData(); item64.Read(reader);
                            bagdata.Add(item64);
                            global::ProtoBuf.ProtoReader.EndSubItem(subBuilder64, reader);
                        } while (reader.TryReadFieldHeader(64));
                        break;
            case 65:
  						// When field 65 arrives, its value overwrites the initializer 3, so an
  						// explicit 0 stays 0.
  						limittanknum = reader.ReadInt32();
                        break;

  				// Any number without a case, such as 9 to 11, 13 and 53, is skipped according to
  				// its wire type. Its data is not kept, so a later Write of this instance does not
  				// send it back.
  				default:
  					reader.SkipField();
  					break;
  			}
  		}
  	}
  
  	/// <summary>
  	/// Emits fields in ascending number order, each as a header followed by a value. A scalar is
  	/// written only when it differs from its initializer, so a fresh instance writes nothing at
  	/// all, and the receiver rebuilds the defaults from its own initializers. Lists write one
  	/// header per element, so an empty list does not appear on the wire.
  	/// </summary>
  	public override void Write(global::ProtoBuf.ProtoWriter writer) {
      // Zero matches the initializer and is left out. Any other value, up to uint.MaxValue, goes
      // out as a varint of one to five bytes.
      if(playerid != (uint)0) {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
          global::ProtoBuf.ProtoWriter.WriteUInt32(playerid, writer);
      }
      // This tests string equality by value, so only an exactly empty name is omitted.
      if(name != "") {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
          global::ProtoBuf.ProtoWriter.WriteString(name, writer);
      }
      if(username != "") {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
          global::ProtoBuf.ProtoWriter.WriteString(username, writer);
      }
      if(gender != (uint)0) {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
          global::ProtoBuf.ProtoWriter.WriteUInt32(gender, writer);
      }
      if(regtime != (uint)0) {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
          global::ProtoBuf.ProtoWriter.WriteUInt32(regtime, writer);
      }
      if(gmflag != (uint)0) {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, writer);
          global::ProtoBuf.ProtoWriter.WriteUInt32(gmflag, writer);
      }
      if(level != (uint)0) {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, writer);
          global::ProtoBuf.ProtoWriter.WriteUInt32(level, writer);
      }
      if(headtype != (uint)0) {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, writer);
          global::ProtoBuf.ProtoWriter.WriteUInt32(headtype, writer);
      }
      if(platformid != (uint)0) {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.Variant, writer);
          global::ProtoBuf.ProtoWriter.WriteUInt32(platformid, writer);
      }
      if(areaid != (uint)0) {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(14, global::ProtoBuf.WireType.Variant, writer);
          global::ProtoBuf.ProtoWriter.WriteUInt32(areaid, writer);
      }
      if(reg_areaid != (uint)0) {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(15, global::ProtoBuf.WireType.Variant, writer);
          global::ProtoBuf.ProtoWriter.WriteUInt32(reg_areaid, writer);
      }
      if(login_times != (uint)0) {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(16, global::ProtoBuf.WireType.Variant, writer);
          global::ProtoBuf.ProtoWriter.WriteUInt32(login_times, writer);
      }
      if(login_sec != (uint)0) {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(17, global::ProtoBuf.WireType.Variant, writer);
          global::ProtoBuf.ProtoWriter.WriteUInt32(login_sec, writer);
      }
      if(last_login_time != (uint)0) {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(18, global::ProtoBuf.WireType.Variant, writer);
          global::ProtoBuf.ProtoWriter.WriteUInt32(last_login_time, writer);
      }
      if(game_time_of_day != (uint)0) {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(19, global::ProtoBuf.WireType.Variant, writer);
          global::ProtoBuf.ProtoWriter.WriteUInt32(game_time_of_day, writer);
      }
      if(last_login_line != (uint)0) {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(20, global::ProtoBuf.WireType.Variant, writer);
          global::ProtoBuf.ProtoWriter.WriteUInt32(last_login_line, writer);
      }
      if(goldnum != (uint)0) {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(21, global::ProtoBuf.WireType.Variant, writer);
          global::ProtoBuf.ProtoWriter.WriteUInt32(goldnum, writer);
      }
      if(coinnum != (uint)0) {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(22, global::ProtoBuf.WireType.Variant, writer);
          global::ProtoBuf.ProtoWriter.WriteUInt32(coinnum, writer);
      }
      if(goldhistory != (uint)0) {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(23, global::ProtoBuf.WireType.Variant, writer);
          global::ProtoBuf.ProtoWriter.WriteUInt32(goldhistory, writer);
      }
      if(coinhistory != (uint)0) {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(24, global::ProtoBuf.WireType.Variant, writer);
          global::ProtoBuf.ProtoWriter.WriteUInt32(coinhistory, writer);
      }
      // -0.0 compares equal to 0 and is left out, so it reaches the receiver as +0.0. NaN compares
      // unequal to 0 and is written.
      if(experience != (double)0) {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(25, global::ProtoBuf.WireType.Fixed64, writer);
          global::ProtoBuf.ProtoWriter.WriteDouble(experience, writer);
      }
      // A negative energy passes the test and is written as a sign-extended varint of ten bytes.
      if(energy != (int)0) {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(26, global::ProtoBuf.WireType.Variant, writer);
          global::ProtoBuf.ProtoWriter.WriteInt32(energy, writer);
      }
      // Each element gets its own header with wire type String. StartSubItem and EndSubItem wrap
      // the nested Write so that the length prefix covers exactly the bytes TankData writes.
      if (tankdata != null) {
        foreach(var i in tankdata) {
              global::ProtoBuf.ProtoWriter.WriteFieldHeader(27, global::ProtoBuf.WireType.String, writer);
              // The token returned here must be passed to EndSubItem after the element's Write.
              var subBuilder27 = global::ProtoBuf.ProtoWriter.StartSubItem(i, writer);
              i.Write(writer);
              global::ProtoBuf.ProtoWriter.EndSubItem(subBuilder27, writer);
          }
      }
      if(fighting_value != (int)0) {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(28, global::ProtoBuf.WireType.Variant, writer);
          global::ProtoBuf.ProtoWriter.WriteInt32(fighting_value, writer);
      }
      if(curtanktype != (int)0) {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(29, global::ProtoBuf.WireType.Variant, writer);
          global::ProtoBuf.ProtoWriter.WriteInt32(curtanktype, writer);
      }
      if(score != (int)0) {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(30, global::ProtoBuf.WireType.Variant, writer);
          global::ProtoBuf.ProtoWriter.WriteInt32(score, writer);
      }
      // Quest records follow the same sub-item pattern under field 31, in list order.
      if (questdata != null) {
        foreach(var i in questdata) {
              global::ProtoBuf.ProtoWriter.WriteFieldHeader(31, global::ProtoBuf.WireType.String, writer);
              var subBuilder31 = global::ProtoBuf.ProtoWriter.StartSubItem(i, writer);
              i.Write(writer);
              global::ProtoBuf.ProtoWriter.EndSubItem(subBuilder31, writer);
          }
      }
      if(last_quest_time != (uint)0) {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(32, global::ProtoBuf.WireType.Variant, writer);
          global::ProtoBuf.ProtoWriter.WriteUInt32(last_quest_time, writer);
      }
      if(cur_quest_wave != (int)0) {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(33, global::ProtoBuf.WireType.Variant, writer);
          global::ProtoBuf.ProtoWriter.WriteInt32(cur_quest_wave, writer);
      }
      // Only null is left out here, unlike the "" tests used for the other strings.
      if(activity_data != null) {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(34, global::ProtoBuf.WireType.String, writer);
          global::ProtoBuf.ProtoWriter.WriteString(activity_data, writer);
      }
      if(cal_energy_time != (uint)0) {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(35, global::ProtoBuf.WireType.Variant, writer);
          global::ProtoBuf.ProtoWriter.WriteUInt32(cal_energy_time, writer);
      }
      if(logout_time != (uint)0) {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(36, global::ProtoBuf.WireType.Variant, writer);
          global::ProtoBuf.ProtoWriter.WriteUInt32(logout_time, writer);
      }
      // Mail records are bracketed one by one under field 37, mirroring the batch read in Read.
      if (mail != null) {
        foreach(var i in mail) {
              global::ProtoBuf.ProtoWriter.WriteFieldHeader(37, global::ProtoBuf.WireType.String, writer);
              var subBuilder37 = global::ProtoBuf.ProtoWriter.StartSubItem(i, writer);
              i.Write(writer);
              global::ProtoBuf.ProtoWriter.EndSubItem(subBuilder37, writer);
          }
      }
      if(platform_name != "") {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(38, global::ProtoBuf.WireType.String, writer);
          global::ProtoBuf.ProtoWriter.WriteString(platform_name, writer);
      }
      if(totalmoney != (uint)0) {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(39, global::ProtoBuf.WireType.Variant, writer);
          global::ProtoBuf.ProtoWriter.WriteUInt32(totalmoney, writer);
      }
      if(first_pay_time != (uint)0) {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(40, global::ProtoBuf.WireType.Variant, writer);
          global::ProtoBuf.ProtoWriter.WriteUInt32(first_pay_time, writer);
      }
      if(last_pay_time != (uint)0) {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(41, global::ProtoBuf.WireType.Variant, writer);
          global::ProtoBuf.ProtoWriter.WriteUInt32(last_pay_time, writer);
      }
      if(login_level != (uint)0) {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(42, global::ProtoBuf.WireType.Variant, writer);
          global::ProtoBuf.ProtoWriter.WriteUInt32(login_level, writer);
      }
      // Values are written one header per value, the unpacked layout, which Read's non-String
      // branch takes back. For example, ids 5 and 7 become two field-43 entries, each with wire
      // type Variant.
      if (gm_add_item_ids != null) {
        foreach(var i in gm_add_item_ids) {
              global::ProtoBuf.ProtoWriter.WriteFieldHeader(43, global::ProtoBuf.WireType.Variant, writer);
              global::ProtoBuf.ProtoWriter.WriteUInt32(i, writer);
          }
      }
      // Every string in the list is written, including empty ones, since there is no per-item
      // test.
      if (voucher_used != null) {
        foreach(var i in voucher_used) {
              global::ProtoBuf.ProtoWriter.WriteFieldHeader(44, global::ProtoBuf.WireType.String, writer);
              global::ProtoBuf.ProtoWriter.WriteString(i, writer);
          }
      }
      if (voucher_request != null) {
        foreach(var i in voucher_request) {
              global::ProtoBuf.ProtoWriter.WriteFieldHeader(45, global::ProtoBuf.WireType.String, writer);
              global::ProtoBuf.ProtoWriter.WriteString(i, writer);
          }
      }
      if(guild_name != "") {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(46, global::ProtoBuf.WireType.String, writer);
          global::ProtoBuf.ProtoWriter.WriteString(guild_name, writer);
      }
      if(contribution != (uint)0) {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(47, global::ProtoBuf.WireType.Variant, writer);
          global::ProtoBuf.ProtoWriter.WriteUInt32(contribution, writer);
      }
      if(contribution_day != (uint)0) {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(48, global::ProtoBuf.WireType.Variant, writer);
          global::ProtoBuf.ProtoWriter.WriteUInt32(contribution_day, writer);
      }
      if(fighting_capacity != (uint)0) {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(49, global::ProtoBuf.WireType.Variant, writer);
          global::ProtoBuf.ProtoWriter.WriteUInt32(fighting_capacity, writer);
      }
      if(viplevel != (uint)0) {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(50, global::ProtoBuf.WireType.Variant, writer);
          global::ProtoBuf.ProtoWriter.WriteUInt32(viplevel, writer);
      }
      if(apply_guild != "") {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(51, global::ProtoBuf.WireType.String, writer);
          global::ProtoBuf.ProtoWriter.WriteString(apply_guild, writer);
      }
      if(vipexp != (uint)0) {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(52, global::ProtoBuf.WireType.Variant, writer);
          global::ProtoBuf.ProtoWriter.WriteUInt32(vipexp, writer);
      }
      if(last_score_in_ranklist != (int)0) {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(54, global::ProtoBuf.WireType.Variant, writer);
          global::ProtoBuf.ProtoWriter.WriteInt32(last_score_in_ranklist, writer);
      }
      if(competition_level != (uint)0) {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(55, global::ProtoBuf.WireType.Variant, writer);
          global::ProtoBuf.ProtoWriter.WriteUInt32(competition_level, writer);
      }
      if(game_times != (uint)0) {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(56, global::ProtoBuf.WireType.Variant, writer);
          global::ProtoBuf.ProtoWriter.WriteUInt32(game_times, writer);
      }
      if(kill_count != (uint)0) {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(57, global::ProtoBuf.WireType.Variant, writer);
          global::ProtoBuf.ProtoWriter.WriteUInt32(kill_count, writer);
      }
      if(destroy_count != (uint)0) {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(58, global::ProtoBuf.WireType.Variant, writer);
          global::ProtoBuf.ProtoWriter.WriteUInt32(destroy_count, writer);
      }
      if(win_rate != (uint)0) {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(59, global::ProtoBuf.WireType.Variant, writer);
          global::ProtoBuf.ProtoWriter.WriteUInt32(win_rate, writer);
      }
      if(info != "") {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(60, global::ProtoBuf.WireType.String, writer);
          global::ProtoBuf.ProtoWriter.WriteString(info, writer);
      }
      // Blueprint records are bracketed under field 61, in list order.
      if (blueprintdata != null) {
        foreach(var i in blueprintdata) {
              global::ProtoBuf.ProtoWriter.WriteFieldHeader(61, global::ProtoBuf.WireType.String, writer);
              var subBuilder61 = global::ProtoBuf.ProtoWriter.StartSubItem(i, writer);
              i.Write(writer);
              global::ProtoBuf.ProtoWriter.EndSubItem(subBuilder61, writer);
          }
      }
      // maketanktemp is written under 62, separately from tankdata, so Read sends the records back
      // to the same list.
      if (maketanktemp != null) {
        foreach(var i in maketanktemp) {
              global::ProtoBuf.ProtoWriter.WriteFieldHeader(62, global::ProtoBuf.WireType.String, writer);
              var subBuilder62 = global::ProtoBuf.ProtoWriter.StartSubItem(i, writer);
              i.Write(writer);
              global::ProtoBuf.ProtoWriter.EndSubItem(subBuilder62, writer);
          }
      }
      if(guild_flag != (uint)0) {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(63, global::ProtoBuf.WireType.Variant, writer);
          global::ProtoBuf.ProtoWriter.WriteUInt32(guild_flag, writer);
      }
      // Bag records are bracketed under field 64, in list order.
      if (bagdata != null) {
        foreach(var i in bagdata) {
              global::ProtoBuf.ProtoWriter.WriteFieldHeader(64, global::ProtoBuf.WireType.String, writer);
              var subBuilder64 = global::ProtoBuf.ProtoWriter.StartSubItem(i, writer);
              i.Write(writer);
              global::ProtoBuf.ProtoWriter.EndSubItem(subBuilder64, writer);
          }
      }
      // The test is against 3, the initializer, not against zero. A value of 0 or any negative
      // number is written, and 3 is left out.
      if(limittanknum != (int)3) {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(65, global::ProtoBuf.WireType.Variant, writer);
          global::ProtoBuf.ProtoWriter.WriteInt32(limittanknum, writer);
      }
    }
  }
  
}
