/*
 * Declares one hand-encoded protobuf message with two optional int fields, step in field 1 and
 * action in field 2. Read takes them by field number, and Write writes each one only when it is
 * non-zero.
 */
using System;
using ProtoBuf;
using ProtoBuf.Net;
using System.ComponentModel;
namespace game_common.net_msg
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgPlayerGuideStep")]
    public class MsgPlayerGuideStep : Msg
    {

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"step", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
        public int step;

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"action", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
        public int action;

        public MsgPlayerGuideStep()
        {
            _MsgId = 191430206u;
        }

        public override void Read(ProtoBuf.ProtoReader reader)
        {
            int num;
            // The loop ends when ReadFieldHeader returns 0. Unknown fields are skipped, and a
            // repeated number overwrites the earlier value.
            while ((num = reader.ReadFieldHeader()) > 0)
                switch (num)
                {
                    case 1:
                        step = reader.ReadInt32();
                        break;
                    case 2:
                        action = reader.ReadInt32();
                        break;
                    default:
                        reader.SkipField();
                        break;
                }
        }

        public override void Write(ProtoBuf.ProtoWriter writer)
        {
            // step = 0 is not sent. step = 7 writes tag 0x08 followed by 0x07; action uses tag
            // 0x10.
            if (step != default(int))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt32(this.step, writer);
            }
            if (action != default(int))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt32(this.action, writer);
            }
        }
    }
}
