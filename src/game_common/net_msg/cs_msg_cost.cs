/*
 * Network message classes for protobuf-net, each with a fixed message id set in its constructor
 * and hand-written Read and Write methods. Read loops over field headers until ReadFieldHeader
 * returns 0, assigns each known field number to its member, and skips unknown numbers so that
 * newer senders stay readable. Write emits only fields that differ from their defaults: zero ints
 * and empty strings are left out, and a reader then keeps the member's initial value. Repeated
 * message fields are written as one length-delimited sub-item per element. Repeated int fields are
 * written one value per header, and Read accepts both that layout and the packed one.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace game_common.net_msg
{
	// *  @brief   更新图纸信息
    [global::System.Serializable, ProtoContract(Name=@"MsgUpdateBlueprintInfo")]
    public class MsgUpdateBlueprintInfo : ProtoBuf.Net.Msg
    {
		public MsgUpdateBlueprintInfo () {
			// The id is a fixed value set on every new instance, including ones created for
			// reading. It must stay the same on both ends.
			_MsgId = 3761952591;
		}

	    /// <summary>
        /// 类型：0全量,1增量
	    /// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int type;

	    /// <summary>
        /// 图纸信息
	    /// </summary>
		[global::ProtoBuf.ProtoMember(2, Name=@"blueprintdata", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public readonly List<game_common.net_msg.TankBlueprintData> blueprintdata = new List<game_common.net_msg.TankBlueprintData>();

		// ProtoBuf Read/Write

		public override void Read(global::ProtoBuf.ProtoReader reader)
		{
			int num;
			// The field number, not the order in the stream, picks the member, so fields may
			// arrive in any order.
			while ((num = reader.ReadFieldHeader()) > 0) {
				switch (num) {

					case 1: type = reader.ReadInt32 (); break;
					case 2:
						// 列表
						int num1 = reader.FieldNumber;
						// One header has already been read for the first element.
						// TryReadFieldHeader keeps consuming elements only while the next header
						// has the same number, so adjacent entries are read in one pass. Each
						// element is a nested message between StartSubItem and EndSubItem.
						do {
							// 子列表
							global::ProtoBuf.SubItemToken stoken = global::ProtoBuf.ProtoReader.StartSubItem (reader);
							// 解析列表
							game_common.net_msg.TankBlueprintData p_TankBlueprintData = new game_common.net_msg.TankBlueprintData ();
							p_TankBlueprintData.Read (reader);
							blueprintdata.Add ( p_TankBlueprintData );
							// EndSubItem checks that the nested Read stopped exactly at the
							// sub-item's length, then returns the reader to the outer message.
							global::ProtoBuf.ProtoReader.EndSubItem (stoken, reader);
						} while (reader.TryReadFieldHeader (num1));
					break;
					// Unknown field numbers are skipped according to their wire type, so the loop
					// can continue.
					default: reader.SkipField(); break;
				}
			}
		}

		public override void Write(global::ProtoBuf.ProtoWriter writer)
		{
			// A type of 0 is not written. On reading, the absent field leaves type at 0, so the
			// value round-trips.
			if (type != default(int)) {
				//  忽略默认值目的是减少网络传输带宽
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
		        global::ProtoBuf.ProtoWriter.WriteInt32(type, writer);
			}
			// Each list element gets its own field-2 header. An empty list writes nothing and
			// reads back as an empty list.
			if (blueprintdata != null) {
				List<game_common.net_msg.TankBlueprintData> __listInOne = blueprintdata;
				// 列表
				foreach (game_common.net_msg.TankBlueprintData pValueTankBlueprintData in __listInOne) {
					// String is the length-delimited wire type. StartSubItem reserves the length,
					// and EndSubItem fills it in after the nested Write.
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
					// 子列表
					global::ProtoBuf.SubItemToken ptoken = global::ProtoBuf.ProtoWriter.StartSubItem(pValueTankBlueprintData, writer);
					pValueTankBlueprintData.Write(writer);
					global::ProtoBuf.ProtoWriter.EndSubItem(ptoken, writer);
				}
			}
		}
	}

	// *  @brief   解锁(升级)图纸
    [global::System.Serializable, ProtoContract(Name=@"MsgUnlockBlueprint")]
    public class MsgUnlockBlueprint : ProtoBuf.Net.Msg
    {
		public MsgUnlockBlueprint () {
			// The response uses the same class as the request. The action field carries the value
			// that links a request to its reply.
			_MsgId = 1278114579;
		}

	    /// <summary>
        /// 图纸ID
	    /// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int type;

	    /// <summary>
        /// 结果
	    /// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int ret;

	    /// <summary>
        /// 失败原因
	    /// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"reason", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string reason = string.Empty;

	    /// <summary>
        /// 操作ID（请求、响应对应值一样）
	    /// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"action", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int action;

		// ProtoBuf Read/Write

		public override void Read(global::ProtoBuf.ProtoReader reader)
		{
			int num;
			while ((num = reader.ReadFieldHeader()) > 0) {
				switch (num) {

					case 1: type = reader.ReadInt32 (); break;
					case 2: ret = reader.ReadInt32 (); break;
					// If field 3 is absent, reason keeps its initial empty string instead of null.
					case 3: reason = reader.ReadString (); break;
					case 4: action = reader.ReadInt32 (); break;
					default: reader.SkipField(); break;
				}
			}
		}

		public override void Write(global::ProtoBuf.ProtoWriter writer)
		{
			if (type != default(int)) {
				//  忽略默认值目的是减少网络传输带宽
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
		        global::ProtoBuf.ProtoWriter.WriteInt32(type, writer);
			}
			if (ret != default(int)) {
				//  忽略默认值目的是减少网络传输带宽
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
		        global::ProtoBuf.ProtoWriter.WriteInt32(ret, writer);
			}
			// An empty reason is compared by value and left out. A non-empty one is written with a
			// length prefix under field 3.
			if (reason != string.Empty) {
				//  忽略默认值目的是减少网络传输带宽
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
		        global::ProtoBuf.ProtoWriter.WriteString(reason, writer);
			}
			if (action != default(int)) {
				//  忽略默认值目的是减少网络传输带宽
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
		        global::ProtoBuf.ProtoWriter.WriteInt32(action, writer);
			}
		}
	}

	// *  @brief   制造坦克
    [global::System.Serializable, ProtoContract(Name=@"MsgMakeTank")]
    public class MsgMakeTank : ProtoBuf.Net.Msg
    {
		public MsgMakeTank () {
			// Request and reply share this class: type, ret and reason are all optional, and a
			// client may send only type.
			_MsgId = 3131840236;
		}

	    /// <summary>
        /// 图纸ID
	    /// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int type;

	    /// <summary>
        /// 结果
	    /// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int ret;

	    /// <summary>
        /// 失败原因
	    /// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"reason", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string reason = string.Empty;

		// ProtoBuf Read/Write

		public override void Read(global::ProtoBuf.ProtoReader reader)
		{
			int num;
			while ((num = reader.ReadFieldHeader()) > 0) {
				switch (num) {

					// Only fields 1 to 3 are known; anything else, such as a field added by a
					// newer server, goes to SkipField.
					case 1: type = reader.ReadInt32 (); break;
					case 2: ret = reader.ReadInt32 (); break;
					case 3: reason = reader.ReadString (); break;
					default: reader.SkipField(); break;
				}
			}
		}

		public override void Write(global::ProtoBuf.ProtoWriter writer)
		{
			if (type != default(int)) {
				//  忽略默认值目的是减少网络传输带宽
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
		        global::ProtoBuf.ProtoWriter.WriteInt32(type, writer);
			}
			// A ret of 0 is not sent, so a reader cannot tell an explicit 0 from an absent field.
			if (ret != default(int)) {
				//  忽略默认值目的是减少网络传输带宽
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
		        global::ProtoBuf.ProtoWriter.WriteInt32(ret, writer);
			}
			if (reason != string.Empty) {
				//  忽略默认值目的是减少网络传输带宽
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
		        global::ProtoBuf.ProtoWriter.WriteString(reason, writer);
			}
		}
	}

	// *  @brief   临时坦克库
    [global::System.Serializable, ProtoContract(Name=@"MsgTankTempData")]
    public class MsgTankTempData : ProtoBuf.Net.Msg
    {
		public MsgTankTempData () {
			// Holds a list of tank records plus a gold value, read from the same message.
			_MsgId = 2054480893;
		}

	    /// <summary>
        /// 坦克数据
	    /// </summary>
		[global::ProtoBuf.ProtoMember(1, Name=@"tanktempdata", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public readonly List<game_common.net_msg.TankData> tanktempdata = new List<game_common.net_msg.TankData>();

	    /// <summary>
        /// 请求结算返回的gold余额
	    /// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"gold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int gold;

		// ProtoBuf Read/Write

		public override void Read(global::ProtoBuf.ProtoReader reader)
		{
			int num;
			while ((num = reader.ReadFieldHeader()) > 0) {
				switch (num) {

					case 1:
						// 列表
						int num1 = reader.FieldNumber;
						// Same loop as the blueprint list: each element is a nested TankData read
						// within its own sub-item bounds.
						do {
							// 子列表
							global::ProtoBuf.SubItemToken stoken = global::ProtoBuf.ProtoReader.StartSubItem (reader);
							// 解析列表
							game_common.net_msg.TankData p_TankData = new game_common.net_msg.TankData ();
							p_TankData.Read (reader);
							tanktempdata.Add ( p_TankData );
							global::ProtoBuf.ProtoReader.EndSubItem (stoken, reader);
						} while (reader.TryReadFieldHeader (num1));
					break;
					// Gold may come before, after or between list entries. The switch handles each
					// header on its own, and the list loop stops at the first non-1 header.
					case 2: gold = reader.ReadInt32 (); break;
					default: reader.SkipField(); break;
				}
			}
		}

		public override void Write(global::ProtoBuf.ProtoWriter writer)
		{
			// Every element is written before gold, each with a field-1 length-delimited header.
			if (tanktempdata != null) {
				List<game_common.net_msg.TankData> __listInOne = tanktempdata;
				// 列表
				foreach (game_common.net_msg.TankData pValueTankData in __listInOne) {
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
					// 子列表
					global::ProtoBuf.SubItemToken ptoken = global::ProtoBuf.ProtoWriter.StartSubItem(pValueTankData, writer);
					pValueTankData.Write(writer);
					global::ProtoBuf.ProtoWriter.EndSubItem(ptoken, writer);
				}
			}
			if (gold != default(int)) {
				//  忽略默认值目的是减少网络传输带宽
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
		        global::ProtoBuf.ProtoWriter.WriteInt32(gold, writer);
			}
		}
	}

	// *  @brief   临时坦克库->仓库
    [global::System.Serializable, ProtoContract(Name=@"MsgSellTank")]
    public class MsgSellTank : ProtoBuf.Net.Msg
    {
		public MsgSellTank () {
			// The field numbers here start with action at 1, unlike MsgUnlockBlueprint where
			// action is 4. The number in each case must match the ProtoMember attribute and the
			// peer's layout.
			_MsgId = 935805743;
		}

	    /// <summary>
        /// 操作ID
	    /// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"action", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int action;

	    /// <summary>
        /// 坦克ID
	    /// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int type;

	    /// <summary>
        /// 结果
	    /// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int ret;

	    /// <summary>
        /// 失败原因
	    /// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"reason", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string reason = string.Empty;

		// ProtoBuf Read/Write

		public override void Read(global::ProtoBuf.ProtoReader reader)
		{
			int num;
			while ((num = reader.ReadFieldHeader()) > 0) {
				switch (num) {

					// Case 1 is action and case 2 is type, matching the attribute numbers rather
					// than the naming used in the other messages.
					case 1: action = reader.ReadInt32 (); break;
					case 2: type = reader.ReadInt32 (); break;
					case 3: ret = reader.ReadInt32 (); break;
					case 4: reason = reader.ReadString (); break;
					default: reader.SkipField(); break;
				}
			}
		}

		public override void Write(global::ProtoBuf.ProtoWriter writer)
		{
			if (action != default(int)) {
				//  忽略默认值目的是减少网络传输带宽
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
		        global::ProtoBuf.ProtoWriter.WriteInt32(action, writer);
			}
			if (type != default(int)) {
				//  忽略默认值目的是减少网络传输带宽
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
		        global::ProtoBuf.ProtoWriter.WriteInt32(type, writer);
			}
			if (ret != default(int)) {
				//  忽略默认值目的是减少网络传输带宽
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
		        global::ProtoBuf.ProtoWriter.WriteInt32(ret, writer);
			}
			// Same empty-string rule as the other reason fields, under field 4 here.
			if (reason != string.Empty) {
				//  忽略默认值目的是减少网络传输带宽
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
		        global::ProtoBuf.ProtoWriter.WriteString(reason, writer);
			}
		}
	}

	// *  @brief   合成坦克属性
    [global::System.Serializable, ProtoContract(Name=@"MsgRefreshTankAttribute")]
    public class MsgRefreshTankAttribute : ProtoBuf.Net.Msg
    {
		public MsgRefreshTankAttribute () {
			// Carries only a result code and a failure text, with no request parameters.
			_MsgId = 3270592705;
		}

	    /// <summary>
        /// 结果
	    /// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int ret;

	    /// <summary>
        /// 失败原因
	    /// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"reason", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string reason = string.Empty;

		// ProtoBuf Read/Write

		public override void Read(global::ProtoBuf.ProtoReader reader)
		{
			int num;
			while ((num = reader.ReadFieldHeader()) > 0) {
				switch (num) {

					// Both fields are optional. A message with neither reads back as ret 0 and
					// reason empty.
					case 1: ret = reader.ReadInt32 (); break;
					case 2: reason = reader.ReadString (); break;
					default: reader.SkipField(); break;
				}
			}
		}

		public override void Write(global::ProtoBuf.ProtoWriter writer)
		{
			if (ret != default(int)) {
				//  忽略默认值目的是减少网络传输带宽
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
		        global::ProtoBuf.ProtoWriter.WriteInt32(ret, writer);
			}
			if (reason != string.Empty) {
				//  忽略默认值目的是减少网络传输带宽
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
		        global::ProtoBuf.ProtoWriter.WriteString(reason, writer);
			}
		}
	}

    // *  @brief   放入坦克库
    [global::System.Serializable, ProtoContract(Name = @"MsgPutTankToLibrary")]
    public class MsgPutTankToLibrary : ProtoBuf.Net.Msg
    {
        public MsgPutTankToLibrary()
        {
            // Same two-field layout as MsgRefreshTankAttribute but with its own id, so the id
            // alone tells the two apart.
            _MsgId = 3087597716;
        }

        /// <summary>
        /// 结果
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int ret;

        /// <summary>
        /// 失败原因
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"reason", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string reason = string.Empty;

        // ProtoBuf Read/Write

        public override void Read(global::ProtoBuf.ProtoReader reader)
        {
            int num;
            // The reader returns 0 when the message's bytes are used up, which ends the loop.
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                switch (num)
                {

                    case 1: ret = reader.ReadInt32(); break;
                    case 2: reason = reader.ReadString(); break;
                    default: reader.SkipField(); break;
                }
            }
        }

        public override void Write(global::ProtoBuf.ProtoWriter writer)
        {
            if (ret != default(int))
            {
                //  忽略默认值目的是减少网络传输带宽
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt32(ret, writer);
            }
            if (reason != string.Empty)
            {
                //  忽略默认值目的是减少网络传输带宽
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(reason, writer);
            }
        }
    }

	// *  @brief   购买仓库空格
    [global::System.Serializable, ProtoContract(Name=@"MsgAddTankLibraryNum")]
    public class MsgAddTankLibraryNum : ProtoBuf.Net.Msg
    {
		public MsgAddTankLibraryNum () {
			// Same two-field layout again, with a separate id.
			_MsgId = 3602550955;
		}

	    /// <summary>
        /// 结果
	    /// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int ret;

	    /// <summary>
        /// 失败原因
	    /// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"reason", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string reason = string.Empty;

		// ProtoBuf Read/Write

		public override void Read(global::ProtoBuf.ProtoReader reader)
		{
			int num;
			while ((num = reader.ReadFieldHeader()) > 0) {
				switch (num) {

					case 1: ret = reader.ReadInt32 (); break;
					case 2: reason = reader.ReadString (); break;
					default: reader.SkipField(); break;
				}
			}
		}

		public override void Write(global::ProtoBuf.ProtoWriter writer)
		{
			// A zero ret and an empty reason together produce a message with no fields at all.
			if (ret != default(int)) {
				//  忽略默认值目的是减少网络传输带宽
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
		        global::ProtoBuf.ProtoWriter.WriteInt32(ret, writer);
			}
			if (reason != string.Empty) {
				//  忽略默认值目的是减少网络传输带宽
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
		        global::ProtoBuf.ProtoWriter.WriteString(reason, writer);
			}
		}
	}

	// *  @brief   图纸品质提升(升星)
    [global::System.Serializable, ProtoContract(Name=@"MsgUpBlueprintQuality")]
    public class MsgUpBlueprintQuality : ProtoBuf.Net.Msg
    {
		public MsgUpBlueprintQuality () {
			// Six optional int or string fields; each one that is zero or empty is left out on
			// writing.
			_MsgId = 1647357497;
		}

	    /// <summary>
        /// 类型：图纸ID
	    /// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int type;

	    /// <summary>
        /// 图纸所在位置
	    /// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int pos;

	    /// <summary>
        /// 材料ID
	    /// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"itemid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int itemid;

	    /// <summary>
        /// 消耗的数量
	    /// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int num;

	    /// <summary>
        /// 结果
	    /// </summary>
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int ret;

	    /// <summary>
        /// 失败原因
	    /// </summary>
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"reason", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string reason = string.Empty;

		// ProtoBuf Read/Write

		public override void Read(global::ProtoBuf.ProtoReader reader)
		{
			int num;
			while ((num = reader.ReadFieldHeader()) > 0) {
				switch (num) {

					case 1: type = reader.ReadInt32 (); break;
					case 2: pos = reader.ReadInt32 (); break;
					case 3: itemid = reader.ReadInt32 (); break;
					// this.num is needed because the local num holds the field header and hides
					// the member of the same name.
					case 4: this.num = reader.ReadInt32 (); break;
					case 5: ret = reader.ReadInt32 (); break;
					case 6: reason = reader.ReadString (); break;
					default: reader.SkipField(); break;
				}
			}
		}

		public override void Write(global::ProtoBuf.ProtoWriter writer)
		{
			if (type != default(int)) {
				//  忽略默认值目的是减少网络传输带宽
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
		        global::ProtoBuf.ProtoWriter.WriteInt32(type, writer);
			}
			if (pos != default(int)) {
				//  忽略默认值目的是减少网络传输带宽
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
		        global::ProtoBuf.ProtoWriter.WriteInt32(pos, writer);
			}
			if (itemid != default(int)) {
				//  忽略默认值目的是减少网络传输带宽
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
		        global::ProtoBuf.ProtoWriter.WriteInt32(itemid, writer);
			}
			// Write has no local called num, so here num is the member field: the consumed count.
			if (num != default(int)) {
				//  忽略默认值目的是减少网络传输带宽
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
		        global::ProtoBuf.ProtoWriter.WriteInt32(num, writer);
			}
			if (ret != default(int)) {
				//  忽略默认值目的是减少网络传输带宽
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
		        global::ProtoBuf.ProtoWriter.WriteInt32(ret, writer);
			}
			if (reason != string.Empty) {
				//  忽略默认值目的是减少网络传输带宽
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, writer);
		        global::ProtoBuf.ProtoWriter.WriteString(reason, writer);
			}
		}
	}

	// *  @brief   同步图纸进度数据
    [global::System.Serializable, ProtoContract(Name=@"MsgBlueprintProgress")]
    public class MsgBlueprintProgress : ProtoBuf.Net.Msg
    {
		public MsgBlueprintProgress () {
			// Two repeated int lists with no other fields.
			_MsgId = 152386634;
		}

	    /// <summary>
        /// 进度
	    /// </summary>
		[global::ProtoBuf.ProtoMember(1, Name=@"progress_data", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public readonly List<int> progress_data = new List<int>();

	    /// <summary>
        /// 同步图纸升级直接解锁的坦克
	    /// </summary>
		[global::ProtoBuf.ProtoMember(2, Name=@"unlock_tank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public readonly List<int> unlock_tank = new List<int>();

		// ProtoBuf Read/Write

		public override void Read(global::ProtoBuf.ProtoReader reader)
		{
			int num;
			while ((num = reader.ReadFieldHeader()) > 0) {
				switch (num) {

					// Ints may arrive in two layouts. The unpacked one uses a Variant header per
					// value, for example two field-1 headers for 3 and 5. The packed one uses a
					// single length-delimited field-1 holding both values.
					case 1:
						// 列表
						if (reader.WireType != global::ProtoBuf.WireType.String) {
							 // Unpacked: reads the first value and keeps reading while the next
							 // header is also field 1.
							 int progress_data_repeatid = reader.FieldNumber;
							 do {
								progress_data.Add(reader.ReadInt32());
							} while (reader.TryReadFieldHeader(progress_data_repeatid));
						} else {
							// 子列表
							global::ProtoBuf.SubItemToken stoken = global::ProtoBuf.ProtoReader.StartSubItem (reader);
							// Packed: reads varints until the sub-item's length is used up, then
							// EndSubItem restores the outer position.
							while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, reader)) {
								// 解析列表
								progress_data.Add(reader.ReadInt32());
							}
							global::ProtoBuf.ProtoReader.EndSubItem (stoken, reader);
						}
					break;
					case 2:
						// 列表
						if (reader.WireType != global::ProtoBuf.WireType.String) {
							 // Same two-layout handling for field 2 as for field 1.
							 int unlock_tank_repeatid = reader.FieldNumber;
							 do {
								unlock_tank.Add(reader.ReadInt32());
							} while (reader.TryReadFieldHeader(unlock_tank_repeatid));
						} else {
							// 子列表
							global::ProtoBuf.SubItemToken stoken = global::ProtoBuf.ProtoReader.StartSubItem (reader);
							while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, reader)) {
								// 解析列表
								unlock_tank.Add(reader.ReadInt32());
							}
							global::ProtoBuf.ProtoReader.EndSubItem (stoken, reader);
						}
					break;
					default: reader.SkipField(); break;
				}
			}
		}

		public override void Write(global::ProtoBuf.ProtoWriter writer)
		{
			// Always written unpacked, one Variant header per value. For [3,5] that gives two
			// field-1 entries, which the reader's first branch handles.
			if (progress_data != null) {
				List<int> __listInOne = progress_data;
				// 列表
                foreach (int pValueProgress_data in __listInOne)
                {
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
			        global::ProtoBuf.ProtoWriter.WriteInt32(pValueProgress_data, writer);
				}
			}
			if (unlock_tank != null) {
				List<int> __listInOne = unlock_tank;
				// 列表
                foreach (int pValueUnlock_tank in __listInOne)
                {
					// All unlock_tank values follow all progress_data values, and each value
					// carries its own field-2 header.
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
			        global::ProtoBuf.ProtoWriter.WriteInt32(pValueUnlock_tank, writer);
				}
			}
		}
	}
}
