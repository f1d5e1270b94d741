/*
 * Defines five protobuf message classes that derive from Msg: PlayerInfo, TankSummary,
 * PlayerSummary, MsgNewHand and MsgChat. Each class reads and writes its own wire format by hand
 * through a Read/Write pair instead of relying on attribute-driven serialization, so the
 * ProtoMember attributes and the switch cases must agree on field numbers. Each constructor sets
 * the inherited _MsgId to a fixed number for its type. Write leaves out any field that still holds
 * its declared default, and Read only assigns fields that appear on the wire. As a result, an
 * omitted field keeps whatever value the instance already had. PlayerInfo nests one TankData, and
 * PlayerSummary nests a repeated list of TankSummary, each written as a length-delimited sub-item.
 */
namespace game_common.net_msg
{
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using ProtoBuf.Net;
using ProtoBuf;
using System.ComponentModel;

/// <summary>
/// Player profile record with nineteen optional scalar or string fields plus one nested TankData at
/// tag 13.
/// </summary>
[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PlayerInfo")]
public class PlayerInfo : Msg
{
	/// <summary>
	/// Runs before any field is read, so a freshly built instance already carries its type's
	/// _MsgId.
	/// </summary>
	public PlayerInfo(){
		_MsgId=1159722995;
	}
	[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"playerid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	[global::System.ComponentModel.DefaultValue(default(uint))]
	public uint playerid = default(uint);
	[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValue("")]
	public string name = "";
	[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"gender", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	[global::System.ComponentModel.DefaultValue(default(uint))]
	public uint gender = default(uint);
	[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"gmflag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	[global::System.ComponentModel.DefaultValue(default(uint))]
	public uint gmflag = default(uint);
	[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"bornplace", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	[global::System.ComponentModel.DefaultValue(default(int))]
	public int bornplace = default(int);
	[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	[global::System.ComponentModel.DefaultValue(default(uint))]
	public uint level = default(uint);
	[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"headtype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	[global::System.ComponentModel.DefaultValue(default(uint))]
	public uint headtype = default(uint);
	[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"goldnum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	[global::System.ComponentModel.DefaultValue(default(uint))]
	public uint goldnum = default(uint);
	[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"coinnum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	[global::System.ComponentModel.DefaultValue(default(uint))]
	public uint coinnum = default(uint);
	/// <summary>
	/// A double, so Write sends it as an 8-byte Fixed64 value rather than a varint. A value of
	/// exactly 0.0 is never sent.
	/// </summary>
	[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"experience", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	[global::System.ComponentModel.DefaultValue(default(double))]
	public double experience = default(double);
	[global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"energy", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	[global::System.ComponentModel.DefaultValue(default(int))]
	public int energy = default(int);
	[global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"curtanktype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	[global::System.ComponentModel.DefaultValue(default(int))]
	public int curtanktype = default(int);
	/// <summary>
	/// Stays null until tag 13 arrives or a caller assigns it. Write sends nothing for it while it
	/// is null.
	/// </summary>
	[global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"tankdata", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValue(null)]
	public TankData tankdata = null;
	[global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	[global::System.ComponentModel.DefaultValue(default(int))]
	public int score = default(int);
	[global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"cal_energy_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	[global::System.ComponentModel.DefaultValue(default(uint))]
	public uint cal_energy_time = default(uint);
	[global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"guild_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValue("")]
	public string guild_name = "";
	[global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"apply_guild", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValue("")]
	public string apply_guild = "";
	[global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"viplevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	[global::System.ComponentModel.DefaultValue(default(uint))]
	public uint viplevel = default(uint);
	[global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"vipexp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	[global::System.ComponentModel.DefaultValue(default(uint))]
	public uint vipexp = default(uint);
	/// <summary>
	/// Loops over field headers until ReadFieldHeader returns 0, which marks the end of the current
	/// message or sub-item. Each known tag is dispatched to the typed reader that matches its
	/// declared type. If a tag repeats, the last value read wins. Fields that are absent keep their
	/// current values, so reusing an instance can leave values from an earlier message in place.
	/// </summary>
	public override void Read(ProtoBuf.ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		switch(num)
		{
			case 1:
				 playerid = reader.ReadUInt32();
				break;
			case 2:
				 name = reader.ReadString();
				break;
			case 3:
				 gender = reader.ReadUInt32();
				break;
			case 4:
				 gmflag = reader.ReadUInt32();
				break;
			case 5:
				 bornplace = reader.ReadInt32();
				break;
			case 6:
				 level = reader.ReadUInt32();
				break;
			case 7:
				 headtype = reader.ReadUInt32();
				break;
			case 8:
				 goldnum = reader.ReadUInt32();
				break;
			case 9:
				 coinnum = reader.ReadUInt32();
				break;
			case 10:
				 experience = reader.ReadDouble();
				break;
			case 11:
				 energy = reader.ReadInt32();
				break;
			case 12:
				 curtanktype = reader.ReadInt32();
				break;
			case 13:
				// StartSubItem bounds the reader to the nested message's length prefix, so
				// TankData.Read stops at its end and not at the end of the outer message.
				var tankdata_subtoken = global::ProtoBuf.ProtoReader.StartSubItem(reader);
				// An existing TankData is kept and read into, so fields missing from this sub-item
				// keep their earlier values instead of being reset.
				if (tankdata == null) 
					tankdata = new TankData();
				tankdata.Read(reader);
				// EndSubItem must pair with the token from StartSubItem. If it is skipped, the
				// reader stays confined to the nested range and the outer loop ends early.
				global::ProtoBuf.ProtoReader.EndSubItem(tankdata_subtoken, reader);
				break;
			case 14:
				 score = reader.ReadInt32();
				break;
			case 15:
				 cal_energy_time = reader.ReadUInt32();
				break;
			case 16:
				 guild_name = reader.ReadString();
				break;
			case 17:
				 apply_guild = reader.ReadString();
				break;
			case 18:
				 viplevel = reader.ReadUInt32();
				break;
			case 19:
				 vipexp = reader.ReadUInt32();
				break;
			// Unknown tags are consumed and dropped, so a sender with extra fields still decodes
			// here without error.
			default:
				reader.SkipField();
				break;
		}
	}
	/// <summary>
	/// Writes fields in tag order. Each field is written only when it differs from its declared
	/// default, so a zero, empty string or null produces no bytes. For example, playerid 0 and
	/// level 5 produce only a tag-6 varint, and a reader then leaves playerid at its initial 0.
	/// </summary>
	public override void Write(ProtoBuf.ProtoWriter writer)
	{
		if (playerid != default(uint)) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteUInt32(playerid,writer);
		}
		if (name != "") {
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.ProtoWriter.WriteString(name,writer);
		}
		if (gender != default(uint)) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteUInt32(gender,writer);
		}
		if (gmflag != default(uint)) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteUInt32(gmflag,writer);
		}
		// Signed ints use WriteInt32 with Variant, so a negative value such as bornplace -3 takes
		// the ten-byte varint form of standard protobuf two's-complement encoding.
		if (bornplace != default(int)) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(bornplace,writer);
		}
		if (level != default(uint)) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteUInt32(level,writer);
		}
		if (headtype != default(uint)) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteUInt32(headtype,writer);
		}
		if (goldnum != default(uint)) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteUInt32(goldnum,writer);
		}
		if (coinnum != default(uint)) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteUInt32(coinnum,writer);
		}
		// Wire type must be Fixed64 to match WriteDouble's 8 bytes. A mismatched header would make
		// readers misparse every later field.
		if (experience != default(double)) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.Fixed64, writer);
			global::ProtoBuf.ProtoWriter.WriteDouble(experience,writer);
		}
		if (energy != default(int)) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(energy,writer);
		}
		if (curtanktype != default(int)) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(curtanktype,writer);
		}
		// The header uses WireType.String because a nested message is sent as a length-delimited
		// blob. StartSubItem/EndSubItem write the length that Read's StartSubItem relies on.
		if (tankdata != null) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(13, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.SubItemToken tankdata_subtoken = ProtoBuf.ProtoWriter.StartSubItem(tankdata, writer);
			tankdata.Write(writer);
			ProtoBuf.ProtoWriter.EndSubItem(tankdata_subtoken, writer);
		}
		if (score != default(int)) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(14, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(score,writer);
		}
		if (cal_energy_time != default(uint)) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(15, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteUInt32(cal_energy_time,writer);
		}
		if (guild_name != "") {
			ProtoBuf.ProtoWriter.WriteFieldHeader(16, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.ProtoWriter.WriteString(guild_name,writer);
		}
		if (apply_guild != "") {
			ProtoBuf.ProtoWriter.WriteFieldHeader(17, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.ProtoWriter.WriteString(apply_guild,writer);
		}
		if (viplevel != default(uint)) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(18, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteUInt32(viplevel,writer);
		}
		if (vipexp != default(uint)) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(19, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteUInt32(vipexp,writer);
		}
	}
}

/// <summary>
/// Short per-tank record with three int fields. Two of them use -1 rather than 0 as their "unset"
/// value.
/// </summary>
[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TankSummary")]
public class TankSummary : Msg
{
	public TankSummary(){
		_MsgId=1900767122;
	}
	[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	[global::System.ComponentModel.DefaultValue(default(int))]
	public int type = default(int);
	/// <summary>
	/// Tag 23 is declared between tags 1 and 2. Wire order does not matter to Read, which
	/// dispatches purely on tag number.
	/// </summary>
	[global::ProtoBuf.ProtoMember(23, IsRequired = false, Name=@"realfighting_value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	[global::System.ComponentModel.DefaultValue(-1)]
	public int realfighting_value = -1;
	[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"quality", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	[global::System.ComponentModel.DefaultValue(-1)]
	public int quality = -1;
	/// <summary>
	/// Same header loop as PlayerInfo.Read. The case order here follows the declaration order and
	/// has no effect on decoding.
	/// </summary>
	public override void Read(ProtoBuf.ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		switch(num)
		{
			case 1:
				 type = reader.ReadInt32();
				break;
			case 23:
				 realfighting_value = reader.ReadInt32();
				break;
			case 2:
				 quality = reader.ReadInt32();
				break;
			default:
				reader.SkipField();
				break;
		}
	}
	/// <summary>
	/// Writes tag 1, then 23, then 2. Protobuf readers accept fields in any order, so this sequence
	/// is valid on the wire.
	/// </summary>
	public override void Write(ProtoBuf.ProtoWriter writer)
	{
		// Here the skip value is 0, so type 0 is omitted, while the two fields below are omitted
		// only at -1.
		if (type != default(int)) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(type,writer);
		}
		// Because -1 is the sentinel, a value of 0 is written explicitly. For example, quality 0
		// sends tag 2 with varint 0, while quality -1 sends nothing and a fresh reader keeps its
		// -1 initializer.
		if (realfighting_value != -1) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(23, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(realfighting_value,writer);
		}
		if (quality != -1) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(quality,writer);
		}
	}
}

/// <summary>
/// Player overview shown to others, carrying thirteen scalar or string fields and a repeated list
/// of TankSummary at tag 14.
/// </summary>
[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PlayerSummary")]
public class PlayerSummary : Msg
{
	public PlayerSummary(){
		_MsgId=2492847592;
	}
	[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"playerid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	[global::System.ComponentModel.DefaultValue(default(uint))]
	public uint playerid = default(uint);
	[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValue("")]
	public string name = "";
	[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	[global::System.ComponentModel.DefaultValue(default(uint))]
	public uint level = default(uint);
	[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"competition_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	[global::System.ComponentModel.DefaultValue(default(uint))]
	public uint competition_level = default(uint);
	[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	[global::System.ComponentModel.DefaultValue(default(uint))]
	public uint score = default(uint);
	[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"game_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	[global::System.ComponentModel.DefaultValue(default(uint))]
	public uint game_times = default(uint);
	[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"kill_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	[global::System.ComponentModel.DefaultValue(default(uint))]
	public uint kill_count = default(uint);
	[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"destroy_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	[global::System.ComponentModel.DefaultValue(default(uint))]
	public uint destroy_count = default(uint);
	[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"win_rate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	[global::System.ComponentModel.DefaultValue(default(uint))]
	public uint win_rate = default(uint);
	[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"viplevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	[global::System.ComponentModel.DefaultValue(default(uint))]
	public uint viplevel = default(uint);
	[global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValue("")]
	public string info = "";
	[global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"guild_flag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	[global::System.ComponentModel.DefaultValue(default(uint))]
	public uint guild_flag = default(uint);
	[global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"guild_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValue("")]
	public string guild_name = "";
	/// <summary>
	/// Readonly, so the list object itself is never replaced. Read adds to it and never clears it,
	/// so decoding twice into one instance accumulates tanks.
	/// </summary>
	[global::ProtoBuf.ProtoMember(14, Name=@"tanks", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public readonly List<TankSummary> tanks = new List<TankSummary>();
	[global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"headtype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	[global::System.ComponentModel.DefaultValue(default(uint))]
	public uint headtype = default(uint);
	/// <summary>
	/// Scalar tags follow the same pattern as PlayerInfo.Read. Tag 14 is the one repeated field and
	/// gets its own inner loop.
	/// </summary>
	public override void Read(ProtoBuf.ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		switch(num)
		{
			case 1:
				 playerid = reader.ReadUInt32();
				break;
			case 2:
				 name = reader.ReadString();
				break;
			case 3:
				 level = reader.ReadUInt32();
				break;
			case 4:
				 competition_level = reader.ReadUInt32();
				break;
			case 5:
				 score = reader.ReadUInt32();
				break;
			case 6:
				 game_times = reader.ReadUInt32();
				break;
			case 7:
				 kill_count = reader.ReadUInt32();
				break;
			case 8:
				 destroy_count = reader.ReadUInt32();
				break;
			case 9:
				 win_rate = reader.ReadUInt32();
				break;
			case 10:
				 viplevel = reader.ReadUInt32();
				break;
			case 11:
				 info = reader.ReadString();
				break;
			case 12:
				 guild_flag = reader.ReadUInt32();
				break;
			case 13:
				 guild_name = reader.ReadString();
				break;
			case 14:
            // Saves the current tag so the inner loop can keep consuming consecutive headers with
            // the same number.
            int numnumnum = reader.FieldNumber;
            do
            {
                    var subtoken = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                    // A new TankSummary is made for each element, so elements do not share state.
                    // Each starts at type 0 and -1 for the two sentinel fields.
                    TankSummary trynewnew = new TankSummary(); trynewnew.Read(reader);
                    tanks.Add(trynewnew);
                    global::ProtoBuf.ProtoReader.EndSubItem(subtoken, reader);
            } while ( reader.TryReadFieldHeader(numnumnum) );
				break;
			case 15:
				 headtype = reader.ReadUInt32();
				break;
			default:
				reader.SkipField();
				break;
		}
	}
	/// <summary>
	/// Writes in tag order with the same default-skipping rule. The tanks list is emitted between
	/// tags 13 and 15.
	/// </summary>
	public override void Write(ProtoBuf.ProtoWriter writer)
	{
		if (playerid != default(uint)) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteUInt32(playerid,writer);
		}
		if (name != "") {
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.ProtoWriter.WriteString(name,writer);
		}
		if (level != default(uint)) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteUInt32(level,writer);
		}
		if (competition_level != default(uint)) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteUInt32(competition_level,writer);
		}
		if (score != default(uint)) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteUInt32(score,writer);
		}
		if (game_times != default(uint)) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteUInt32(game_times,writer);
		}
		if (kill_count != default(uint)) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteUInt32(kill_count,writer);
		}
		if (destroy_count != default(uint)) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteUInt32(destroy_count,writer);
		}
		if (win_rate != default(uint)) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteUInt32(win_rate,writer);
		}
		if (viplevel != default(uint)) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteUInt32(viplevel,writer);
		}
		if (info != "") {
			ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.ProtoWriter.WriteString(info,writer);
		}
		if (guild_flag != default(uint)) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteUInt32(guild_flag,writer);
		}
		if (guild_name != "") {
			ProtoBuf.ProtoWriter.WriteFieldHeader(13, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.ProtoWriter.WriteString(guild_name,writer);
		}
		if (tanks != null) {
        List<TankSummary> lstTanks = tanks;
        // Each element gets its own tag-14 header and length-delimited sub-item, so a list of
        // three tanks produces three separate tag-14 entries. An empty list produces none.
        foreach(TankSummary elemtanks in lstTanks){
            ProtoBuf.ProtoWriter.WriteFieldHeader(14, global::ProtoBuf.WireType.String, writer);
            // StartSubItem takes the element so the writer can frame its length. Write must run
            // between StartSubItem and EndSubItem for that length to be correct.
            global::ProtoBuf.SubItemToken tanks_subtoken = ProtoBuf.ProtoWriter.StartSubItem(elemtanks, writer); elemtanks.Write(writer);
            ProtoBuf.ProtoWriter.EndSubItem(tanks_subtoken, writer);
        }
    }
		if (headtype != default(uint)) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(15, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteUInt32(headtype,writer);
		}
	}
}

/// <summary>
/// Two-field message holding clientmsg and step as unsigned varints.
/// </summary>
[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgNewHand")]
public class MsgNewHand : Msg
{
	public MsgNewHand(){
		_MsgId=1805000440;
	}
	[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"clientmsg", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	[global::System.ComponentModel.DefaultValue(default(uint))]
	public uint clientmsg = default(uint);
	[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"step", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	[global::System.ComponentModel.DefaultValue(default(uint))]
	public uint step = default(uint);
	/// <summary>
	/// Reads tags 1 and 2 and skips any other tag. An absent tag leaves the field at its current
	/// value.
	/// </summary>
	public override void Read(ProtoBuf.ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		switch(num)
		{
			case 1:
				 clientmsg = reader.ReadUInt32();
				break;
			case 2:
				 step = reader.ReadUInt32();
				break;
			default:
				reader.SkipField();
				break;
		}
	}
	/// <summary>
	/// Sends nothing for a field equal to 0, so an all-zero MsgNewHand encodes to an empty body.
	/// </summary>
	public override void Write(ProtoBuf.ProtoWriter writer)
	{
		if (clientmsg != default(uint)) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteUInt32(clientmsg,writer);
		}
		if (step != default(uint)) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteUInt32(step,writer);
		}
	}
}

/// <summary>
/// Chat record with eight fields: two strings (playername, chatdata) and six unsigned ints,
/// including chattype and time.
/// </summary>
[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgChat")]
public class MsgChat : Msg
{
	public MsgChat(){
		_MsgId=1647682110;
	}
	[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"playerid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	[global::System.ComponentModel.DefaultValue(default(uint))]
	public uint playerid = default(uint);
	[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"playername", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValue("")]
	public string playername = "";
	[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"playergender", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	[global::System.ComponentModel.DefaultValue(default(uint))]
	public uint playergender = default(uint);
	[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"chatdata", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValue("")]
	public string chatdata = "";
	[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"viplevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	[global::System.ComponentModel.DefaultValue(default(uint))]
	public uint viplevel = default(uint);
	[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"chattype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	[global::System.ComponentModel.DefaultValue(default(uint))]
	public uint chattype = default(uint);
	[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	[global::System.ComponentModel.DefaultValue(default(uint))]
	public uint level = default(uint);
	[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	[global::System.ComponentModel.DefaultValue(default(uint))]
	public uint time = default(uint);
	/// <summary>
	/// Reads tags 1–8 into their fields and skips unknown tags, following the same loop-until-zero
	/// pattern as the other classes.
	/// </summary>
	public override void Read(ProtoBuf.ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		switch(num)
		{
			case 1:
				 playerid = reader.ReadUInt32();
				break;
			case 2:
				 playername = reader.ReadString();
				break;
			case 3:
				 playergender = reader.ReadUInt32();
				break;
			// The chat text travels as a length-delimited UTF-8 string, as protobuf string fields
			// do.
			case 4:
				 chatdata = reader.ReadString();
				break;
			case 5:
				 viplevel = reader.ReadUInt32();
				break;
			case 6:
				 chattype = reader.ReadUInt32();
				break;
			case 7:
				 level = reader.ReadUInt32();
				break;
			case 8:
				 time = reader.ReadUInt32();
				break;
			default:
				reader.SkipField();
				break;
		}
	}
	/// <summary>
	/// Writes tags 1–8 in order, omitting 0 values and empty strings. A message with only chatdata
	/// set therefore carries just tag 4.
	/// </summary>
	public override void Write(ProtoBuf.ProtoWriter writer)
	{
		if (playerid != default(uint)) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteUInt32(playerid,writer);
		}
		if (playername != "") {
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.ProtoWriter.WriteString(playername,writer);
		}
		if (playergender != default(uint)) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteUInt32(playergender,writer);
		}
		if (chatdata != "") {
			ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.ProtoWriter.WriteString(chatdata,writer);
		}
		if (viplevel != default(uint)) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteUInt32(viplevel,writer);
		}
		if (chattype != default(uint)) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteUInt32(chattype,writer);
		}
		if (level != default(uint)) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteUInt32(level,writer);
		}
		if (time != default(uint)) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteUInt32(time,writer);
		}
	}
}

}
