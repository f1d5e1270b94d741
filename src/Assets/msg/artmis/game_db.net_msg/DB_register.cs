/*
 * Defines account and player record messages for the same message factory. They sit in the same
 * namespace as the ping messages, so type names must stay distinct. Register hands the factory
 * each listed type. Each class fixes its message id in its constructor and hand-codes Read and
 * Write, sending numbers as varints and strings as length-delimited data. Write skips zero numbers
 * and empty strings, and Read leaves absent fields untouched, so default values round-trip without
 * being sent.
 */
using System;
using ProtoBuf;

namespace game_common.net_msg
{
	public class DB_register
	{
        /// <summary>
        /// Each RegCreator call hands the factory one message type; a type left out here is not
        /// registered with it.
        /// </summary>
        public static void Register(ProtoBuf.Net.MsgFactory factory)
        {
            factory.RegCreator<Account>();
            factory.RegCreator<PlayerName>();
            factory.RegCreator<PlatformIdRecord>();
            factory.RegCreator<PlatformIdRecordAuto>();
            factory.RegCreator<PlayerRecord>();
            factory.RegCreator<PayRecord>();
            factory.RegCreator<RechargeGameMoney>();
            factory.RegCreator<LoginInfo>();
            factory.RegCreator<ForbiddenIp>();
            factory.RegCreator<PlayerRoleName>();
            factory.RegCreator<Guild>();
            factory.RegCreator<GlobalData>();
        }
	}

    [Serializable]
    [ProtoContract(Name = @"Account")]
    public class Account : ProtoBuf.Net.Msg
    {

      /// <summary>
      /// Field numbers differ from declaration order: fields 5, 6 and 7 are declared before 3 and
      /// 4. Read and Write go by the numbers only, so reordering these declarations changes nothing
      /// on the wire.
      /// </summary>
      [ProtoMember(1, IsRequired = false, Name = @"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [global::System.ComponentModel.DefaultValue(default(uint))]
      public uint uid = default(uint);

      [ProtoMember(2, IsRequired = false, Name = @"accountid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [global::System.ComponentModel.DefaultValue(default(uint))]
      public uint accountid = default(uint);

      /// <summary>
      /// platformid, permittime and areaid are plain uints written as varints; zero means the field
      /// is not sent.
      /// </summary>
      [ProtoMember(5, IsRequired = false, Name = @"platformid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [global::System.ComponentModel.DefaultValue(default(uint))]
      public uint platformid = default(uint);

      [ProtoMember(6, IsRequired = false, Name = @"permittime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [global::System.ComponentModel.DefaultValue(default(uint))]
      public uint permittime = default(uint);

      [ProtoMember(7, IsRequired = false, Name = @"areaid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [global::System.ComponentModel.DefaultValue(default(uint))]
      public uint areaid = default(uint);

      /// <summary>
      /// Strings start as "" rather than null, which is the value Write compares against.
      /// </summary>
      [ProtoMember(3, IsRequired = false, Name = @"username", DataFormat = global::ProtoBuf.DataFormat.Default)]
      [global::System.ComponentModel.DefaultValue("")]
      public string username = "";

      [ProtoMember(4, IsRequired = false, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
      [global::System.ComponentModel.DefaultValue("")]
      public string name = "";

      [ProtoMember(8, IsRequired = false, Name = @"platformname", DataFormat = global::ProtoBuf.DataFormat.Default)]
      [global::System.ComponentModel.DefaultValue("")]
      public string platformname = "";

      /// <summary>
      /// The id is set here so every new Account carries it before Read or Write runs.
      /// </summary>
      public Account()
      {
        this._MsgId = 708923515U;
      }

      /// <summary>
      /// Fills fields by number in any order; fields not in the data keep their current values,
      /// which are zero or the empty string on a fresh instance.
      /// </summary>
      public override void Read(ProtoReader reader)
      {
          int field;
          while ((field = reader.ReadFieldHeader()) > 0)
          {
              switch(field)
              {
                  case 1:
                      uid = reader.ReadUInt32();
                      break;
                  case 2:
                      accountid = reader.ReadUInt32();
                      break;
                  // Field 3 is read as a string; this must match the WireType.String that Write
                  // uses for it.
                  case 3:
                      username = reader.ReadString();
                      break;
                  case 4:
                      name = reader.ReadString();
                      break;
                  case 5:
                      platformid = reader.ReadUInt32();
                      break;
                  case 6:
                      permittime = reader.ReadUInt32();
                      break;
                  case 7:
                      areaid = reader.ReadUInt32();
                      break;
                  case 8:
                      platformname = reader.ReadString();
                      break;
                  default:
                      // Unknown fields are skipped, so records with extra fields still decode.
                      reader.SkipField();
                      break;
              }
          }
      }
      /// <summary>
      /// Emits fields in number order 1 to 8, not in declaration order, and only those that are not
      /// default.
      /// </summary>
      public override void Write(ProtoWriter writer)
      {
          if (uid != 0)
          {
              ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
              ProtoWriter.WriteUInt32(uid, writer);
          }
          if (accountid != 0)
          {
              ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
              ProtoWriter.WriteUInt32(accountid, writer);
          }
          // An empty string is not sent; the receiver keeps its "" initializer, so an empty and an
          // absent value read back the same.
          if (username != "")
          {
              // String here is the length-prefixed wire type that ReadString expects.
              ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
              ProtoWriter.WriteString(username, writer);
          }
          if (name != "")
          {
              ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
              ProtoWriter.WriteString(name, writer);
          }
          // Numbers and strings interleave by field number, so field 5 follows the strings in 3
          // and 4.
          if (platformid != 0)
          {
              ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
              ProtoWriter.WriteUInt32(platformid, writer);
          }
          if (permittime != 0)
          {
              ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
              ProtoWriter.WriteUInt32(permittime, writer);
          }
          if (areaid != 0)
          {
              ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
              ProtoWriter.WriteUInt32(areaid, writer);
          }
          if (platformname != "")
          {
              ProtoWriter.WriteFieldHeader(8, WireType.String, writer);
              ProtoWriter.WriteString(platformname, writer);
          }
      }
    }

    [Serializable]
    [ProtoContract(Name = @"PlayerName")]
    public class PlayerName : ProtoBuf.Net.Msg
    {

      /// <summary>
      /// Numbering is per message: here name is field 1, while in Account it is field 4.
      /// </summary>
      [ProtoMember(1, IsRequired = false, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
      [global::System.ComponentModel.DefaultValue("")]
      public string name = "";

      [ProtoMember(2, IsRequired = false, Name = @"accountid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [global::System.ComponentModel.DefaultValue(default(uint))]
      public uint accountid = default(uint);

      [ProtoMember(3, IsRequired = false, Name = @"areaid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [global::System.ComponentModel.DefaultValue(default(uint))]
      public uint areaid = default(uint);

      [ProtoMember(4, IsRequired = false, Name = @"username", DataFormat = global::ProtoBuf.DataFormat.Default)]
      [global::System.ComponentModel.DefaultValue("")]
      public string username = "";

      /// <summary>
      /// Each message type has its own fixed id, set on construction.
      /// </summary>
      public PlayerName()
      {
        this._MsgId = 3501570210U;
      }

      /// <summary>
      /// Same loop as Account: it stops when ReadFieldHeader returns 0, skips unknown numbers, and
      /// keeps the last value of a repeated field.
      /// </summary>
      public override void Read(ProtoReader reader)
      {
          int field;
          while ((field = reader.ReadFieldHeader()) > 0)
          {
              switch(field)
              {
                  case 1:
                      name = reader.ReadString();
                      break;
                  case 2:
                      accountid = reader.ReadUInt32();
                      break;
                  case 3:
                      areaid = reader.ReadUInt32();
                      break;
                  case 4:
                      username = reader.ReadString();
                      break;
                  default:
                      reader.SkipField();
                      break;
              }
          }
      }
      /// <summary>
      /// Writes fields 1 to 4 in order; an object with empty strings and zero ids writes nothing.
      /// </summary>
      public override void Write(ProtoWriter writer)
      {
          // Field 1 is a string here, so its header uses WireType.String rather than Variant.
          if (name != "")
          {
              ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
              ProtoWriter.WriteString(name, writer);
          }
          if (accountid != 0)
          {
              ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
              ProtoWriter.WriteUInt32(accountid, writer);
          }
          if (areaid != 0)
          {
              ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
              ProtoWriter.WriteUInt32(areaid, writer);
          }
          if (username != "")
          {
              ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
              ProtoWriter.WriteString(username, writer);
          }
      }
    }

  [Serializable]
  [ProtoContract(Name = @"PlatformIdRecord")]
  public class PlatformIdRecord : ProtoBuf.Net.Msg
  {

    [ProtoMember(1, IsRequired = false, Name = @"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint uid = default(uint);

    /// <summary>
    /// uid and platformid use the same numbers, 1 and 2, in PlatformIdRecordAuto, so they decode
    /// the same in both types.
    /// </summary>
    [ProtoMember(2, IsRequired = false, Name = @"platformid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint platformid = default(uint);

    [ProtoMember(3, IsRequired = false, Name = @"account_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint account_id = default(uint);

    /// <summary>
    /// account_dbindex is declared before account_name but carries field 5, one number above it.
    /// </summary>
    [ProtoMember(5, IsRequired = false, Name = @"account_dbindex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint account_dbindex = default(uint);

    [ProtoMember(4, IsRequired = false, Name = @"account_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string account_name = "";

    public PlatformIdRecord()
    {
      this._MsgId = 1438527479U;
    }

    /// <summary>
    /// Case 4 reads account_name and case 5 reads account_dbindex; the cases follow the ProtoMember
    /// numbers, not the field order.
    /// </summary>
    public override void Read(ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            switch(field)
            {
                case 1:
                    uid = reader.ReadUInt32();
                    break;
                case 2:
                    platformid = reader.ReadUInt32();
                    break;
                case 3:
                    account_id = reader.ReadUInt32();
                    break;
                case 4:
                    account_name = reader.ReadString();
                    break;
                case 5:
                    account_dbindex = reader.ReadUInt32();
                    break;
                default:
                    reader.SkipField();
                    break;
            }
        }
    }
    /// <summary>
    /// Writes fields 1 to 5 in ascending order, so account_name (4) goes out before account_dbindex
    /// (5).
    /// </summary>
    public override void Write(ProtoWriter writer)
    {
        if (uid != 0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteUInt32(uid, writer);
        }
        if (platformid != 0)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteUInt32(platformid, writer);
        }
        if (account_id != 0)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteUInt32(account_id, writer);
        }
        // account_name is sent only when non-empty; when it is absent, the reader keeps "".
        if (account_name != "")
        {
            ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
            ProtoWriter.WriteString(account_name, writer);
        }
        if (account_dbindex != 0)
        {
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
            ProtoWriter.WriteUInt32(account_dbindex, writer);
        }
    }
  }

  [Serializable]
  [ProtoContract(Name = @"PlatformIdRecordAuto")]
  public class PlatformIdRecordAuto : ProtoBuf.Net.Msg
  {

    [ProtoMember(1, IsRequired = false, Name = @"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint uid = default(uint);

    [ProtoMember(2, IsRequired = false, Name = @"platformid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint platformid = default(uint);

    [ProtoMember(3, IsRequired = false, Name = @"account_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint account_id = default(uint);

    /// <summary>
    /// Shares fields 1 to 4 with PlatformIdRecord but puts account_dbindex at 6 and password at 5,
    /// so field 5 means different things in the two types.
    /// </summary>
    [ProtoMember(6, IsRequired = false, Name = @"account_dbindex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint account_dbindex = default(uint);

    [ProtoMember(4, IsRequired = false, Name = @"account_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string account_name = "";

    /// <summary>
    /// Encoded like the other text fields, as length-delimited data, and left out when empty.
    /// </summary>
    [ProtoMember(5, IsRequired = false, Name = @"password", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string password = "";

    public PlatformIdRecordAuto()
    {
      this._MsgId = 2406449994U;
    }

    /// <summary>
    /// Same read loop as the other messages; cases 5 and 6 must stay paired with password and
    /// account_dbindex as in the attributes.
    /// </summary>
    public override void Read(ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            switch(field)
            {
                case 1:
                    uid = reader.ReadUInt32();
                    break;
                case 2:
                    platformid = reader.ReadUInt32();
                    break;
                case 3:
                    account_id = reader.ReadUInt32();
                    break;
                case 4:
                    account_name = reader.ReadString();
                    break;
                // Case 5 is password here, not account_dbindex as in PlatformIdRecord.
                case 5:
                    password = reader.ReadString();
                    break;
                case 6:
                    account_dbindex = reader.ReadUInt32();
                    break;
                default:
                    reader.SkipField();
                    break;
            }
        }
    }
    /// <summary>
    /// Writes fields 1 to 6 in ascending order, so password (5) goes out before account_dbindex
    /// (6).
    /// </summary>
    public override void Write(ProtoWriter writer)
    {
        if (uid != 0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteUInt32(uid, writer);
        }
        if (platformid != 0)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteUInt32(platformid, writer);
        }
        if (account_id != 0)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteUInt32(account_id, writer);
        }
        if (account_name != "")
        {
            ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
            ProtoWriter.WriteString(account_name, writer);
        }
        if (password != "")
        {
            ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
            ProtoWriter.WriteString(password, writer);
        }
        if (account_dbindex != 0)
        {
            ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
            ProtoWriter.WriteUInt32(account_dbindex, writer);
        }
    }
  }


}
