/*
 * Holds a single unsigned uid in varint field 1; Read takes it from the stream and Write puts it
 * back out.
 */
using System;
using ProtoBuf;

namespace game_common.net_msg{
	[global::ProtoBuf.ProtoContract(Name = "MsgLeaveBaseRange")]
	
	[global::System.Serializable]
	public class MsgLeaveBaseRange : global::ProtoBuf.Net.Msg
	{
		public MsgLeaveBaseRange()
		{
			_MsgId = (uint)218402708;
		}
		
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			[global::System.ComponentModel.DefaultValueAttribute(default(uint))]
		public uint uid;
		public override void Read(ProtoBuf.ProtoReader reader)
		{
			int num;
			// A header of 0 marks the end of the body; any field number other than 1 is stepped
			// over with SkipField.
			while ((num = reader.ReadFieldHeader()) > 0)
			{
				switch(num)
				{
					
					
					case 1:
						
						

						{
							uid = reader.ReadUInt32();
						}
						break;
					default:
						reader.SkipField();
						break;
				}
			}
		}
		
		public override void Write(ProtoBuf.ProtoWriter writer)
		{
			// Nothing is written for uid 0, which matches what a new instance holds when field 1
			// never arrives.
			if(uid != default(uint))
			{
						ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
					ProtoBuf.ProtoWriter.WriteUInt32(uid, writer);
			}
		}
		}
		}
