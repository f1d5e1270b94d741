/*
 * Declares scene-level messages: a login carrying a player id and a verification code, a reply
 * with a map url, a failure reason and a rejoin key, a kick notice with a reason, and a client log
 * upload. It also declares two classes whose static Register methods pass message types to a
 * MsgFactory through RegCreator. The message classes follow the same pattern as the other message
 * files: a constructor stamps a fixed _MsgId, Read loops over field headers and skips unknown
 * numbers, and Write omits fields at their default. A type reaches the factory here only if its
 * Register method lists it.
 */
using System;
using ProtoBuf;
using ProtoBuf.Net;
using System.ComponentModel;

namespace game_common.net_msg {
    public class Scene_register {
        /// <summary>
        /// Holds no state and takes the factory as a parameter, so it applies to whichever factory
        /// instance the caller passes. Makes one generic RegCreator call per message type.
        /// </summary>
        public static void Register(MsgFactory factory) {
            factory.RegCreator<game_common.net_msg.MsgSceneLogin>();
            factory.RegCreator<game_common.net_msg.MsgMapURL>();
            factory.RegCreator<game_common.net_msg.MsgKickPlayer>();

            factory.RegCreator<game_common.net_msg.MsgClientLog>();
        }
    }
    
// proto_name: MsgSceneLogin
// registed msg: 0x1E3E43FA
[global::System.Serializable]
[global::ProtoBuf.ProtoContract(Name = "MsgSceneLogin")]
public class MsgSceneLogin : ProtoBuf.Net.Msg
{
    public MsgSceneLogin() { _MsgId = 0x1E3E43FA; }

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "playerid",DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(0L)]
    public uint playerid = 0u;
  
    /// <summary>
    /// verifycode is an unsigned varint like playerid. A value of 0 is never written, so 0 cannot
    /// be told apart from an absent code.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "verifycode",DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(0L)]
    public uint verifycode = 0u;

    public override void Read(ProtoBuf.ProtoReader reader)
    {
        int field;
        while((field = reader.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                case 1:
                {
                    playerid = reader.ReadUInt32();
                    break;
                }

                case 2:
                {
                    verifycode = reader.ReadUInt32();
                    break;
                }

                default:
                    reader.SkipField();
                    break;
            }
        }
    }

    public override void Write(ProtoBuf.ProtoWriter writer)
    {
        if(playerid != 0u)
        {
            ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
            ProtoWriter.WriteUInt32(playerid, writer);
        }

        if(verifycode != 0u)
        {
            ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
            ProtoWriter.WriteUInt32(verifycode, writer);
        }
    }
}

// proto_name: MsgMapURL
// registed msg: 0x29138432
[global::System.Serializable]
[global::ProtoBuf.ProtoContract(Name = "MsgMapURL")]
public class MsgMapURL : ProtoBuf.Net.Msg
{
    public MsgMapURL() { _MsgId = 0x29138432; }

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "url",DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string url = "";
  
    /// <summary>
    /// The field numbers jump from 1 to 3. An incoming field 2 has no case in Read and is dropped
    /// by SkipField.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = "failreason",DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string failreason = "";
  
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = "rejoinkey",DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string rejoinkey = "";

    /// <summary>
    /// A repeated occurrence of any of the three fields overwrites the previous value, so the last
    /// one on the wire wins.
    /// </summary>
    public override void Read(ProtoBuf.ProtoReader reader)
    {
        int field;
        while((field = reader.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                case 1:
                {
                    url= reader.ReadString();
                    break;
                }

                case 3:
                {
                    failreason= reader.ReadString();
                    break;
                }

                case 4:
                {
                    rejoinkey= reader.ReadString();
                    break;
                }

                default:
                    reader.SkipField();
                    break;
            }
        }
    }

    /// <summary>
    /// Each of the three strings is written only when non-empty. A reply with only failreason set
    /// carries nothing but field 3.
    /// </summary>
    public override void Write(ProtoBuf.ProtoWriter writer)
    {
        if(url != "")
        {
            ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
            ProtoWriter.WriteString(url, writer);
        }

        if(failreason != "")
        {
            ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
            ProtoWriter.WriteString(failreason, writer);
        }

        if(rejoinkey != "")
        {
            ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, writer);
            ProtoWriter.WriteString(rejoinkey, writer);
        }
    }
}

// proto_name: MsgKickPlayer
// registed msg: 0xF09B7D48
[global::System.Serializable]
[global::ProtoBuf.ProtoContract(Name = "MsgKickPlayer")]
public class MsgKickPlayer : ProtoBuf.Net.Msg
{
    public MsgKickPlayer() { _MsgId = 0xF09B7D48; }

    /// <summary>
    /// The single field is the reason text. An empty reason means the message encodes to zero
    /// bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "failreason",DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string failreason = "";

    public override void Read(ProtoBuf.ProtoReader reader)
    {
        int field;
        while((field = reader.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                case 1:
                {
                    failreason= reader.ReadString();
                    break;
                }

                default:
                    reader.SkipField();
                    break;
            }
        }
    }

    public override void Write(ProtoBuf.ProtoWriter writer)
    {
        if(failreason != "")
        {
            ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
            ProtoWriter.WriteString(failreason, writer);
        }
    }
}

// proto_name: MsgClientLog
// registed msg: 0xBF799659
[global::System.Serializable]
[global::ProtoBuf.ProtoContract(Name = "MsgClientLog")]
public class MsgClientLog : ProtoBuf.Net.Msg
{
    public MsgClientLog() { _MsgId = 0xBF799659; }

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "playerid",DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(0L)]
    public uint playerid = 0u;
  
    /// <summary>
    /// logdata is sent as one length-delimited string with its UTF-8 byte length as a varint
    /// prefix. A 200-byte payload takes the two-byte prefix 0xC8 0x01.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "logdata",DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string logdata = "";

    public override void Read(ProtoBuf.ProtoReader reader)
    {
        int field;
        while((field = reader.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                case 1:
                {
                    playerid = reader.ReadUInt32();
                    break;
                }

                case 2:
                {
                    logdata= reader.ReadString();
                    break;
                }

                default:
                    reader.SkipField();
                    break;
            }
        }
    }

    /// <summary>
    /// Writes playerid first and then logdata. Each is skipped at its default, so a log with no
    /// player id set still carries its text.
    /// </summary>
    public override void Write(ProtoBuf.ProtoWriter writer)
    {
        if(playerid != 0u)
        {
            ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
            ProtoWriter.WriteUInt32(playerid, writer);
        }

        if(logdata != "")
        {
            ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
            ProtoWriter.WriteString(logdata, writer);
        }
    }
}


    /// <summary>
    /// Registers TimeData, TankData and TankBlueprintData with the given factory, using the same
    /// one-call-per-type RegCreator pattern as Scene_register.
    /// </summary>
    public class TankData_register {
        public static void Register(MsgFactory factory) {
            factory.RegCreator<game_common.net_msg.TimeData>();
            factory.RegCreator<game_common.net_msg.TankData>();
            factory.RegCreator<game_common.net_msg.TankBlueprintData>();
        }
    }

}
