/*
 * Carries six unsigned values as varint fields 1 through 6: hit_id, target_id, destroyed, revenge,
 * last_shot and score. Read takes fields in any order and skips unknown ones; Write emits them in
 * number order and leaves out every field equal to 0, so an all-zero hint encodes to an empty
 * body.
 */
using System;
using ProtoBuf;

namespace game_common.net_msg{
	[global::ProtoBuf.ProtoContract(Name = "MsgNotifyHint")]
	
	[global::System.Serializable]
	public class MsgNotifyHint : global::ProtoBuf.Net.Msg
	{
		public MsgNotifyHint()
		{
			_MsgId = (uint)903947749;
		}
		
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "hit_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			[global::System.ComponentModel.DefaultValueAttribute(default(uint))]
		public uint hit_id;
		
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "target_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			[global::System.ComponentModel.DefaultValueAttribute(default(uint))]
		public uint target_id;
		
		/// <summary>
		/// The explicit default(uint) initializer gives the same 0 as fields without one, such as
		/// hit_id, so both kinds behave alike on read and write.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = "destroyed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			[global::System.ComponentModel.DefaultValueAttribute(default(uint))]
		public uint destroyed = default(uint);
		
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = "revenge", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			[global::System.ComponentModel.DefaultValueAttribute(default(uint))]
		public uint revenge = default(uint);
		
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = "last_shot", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			[global::System.ComponentModel.DefaultValueAttribute(default(uint))]
		public uint last_shot;
		
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = "score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			[global::System.ComponentModel.DefaultValueAttribute(default(uint))]
		public uint score = default(uint);
		public override void Read(ProtoBuf.ProtoReader reader)
		{
			int num;
			// A field absent from the stream keeps its current value, so reading into a reused
			// instance can leave values from an earlier message.
			while ((num = reader.ReadFieldHeader()) > 0)
			{
				switch(num)
				{
					
					
					case 1:
						
						

						{
							hit_id = reader.ReadUInt32();
						}
						break;
					case 2:
						
						

						{
							target_id = reader.ReadUInt32();
						}
						break;
					case 3:

						{ destroyed = reader.ReadUInt32(); }
						break;
					case 4:

						{ revenge = reader.ReadUInt32(); }
						break;
					case 5:
						
						

						{
							last_shot = reader.ReadUInt32();
						}
						break;
					case 6:

						{ score = reader.ReadUInt32(); }
						break;
					default:
						reader.SkipField();
						break;
				}
			}
		}
		
		public override void Write(ProtoBuf.ProtoWriter writer)
		{
			// Every check compares against 0; for example hit_id 12, target_id 0 and score 40
			// writes only fields 1 and 6, in that order.
			if(hit_id != default(uint))
			{
						ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
					ProtoBuf.ProtoWriter.WriteUInt32(hit_id, writer);
			}
			if(target_id != default(uint))
			{
						ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
					ProtoBuf.ProtoWriter.WriteUInt32(target_id, writer);
			}
			if(destroyed != default(uint)) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
					ProtoBuf.ProtoWriter.WriteUInt32(destroyed, writer);
			}
			if(revenge != default(uint)) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
					ProtoBuf.ProtoWriter.WriteUInt32(revenge, writer);
			}
			if(last_shot != default(uint))
			{
						ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);
					ProtoBuf.ProtoWriter.WriteUInt32(last_shot, writer);
			}
			// With six independent checks the encoded size grows with the count of non-zero
			// fields, from an empty body up to six header and value pairs.
			if(score != default(uint)) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, writer);
					ProtoBuf.ProtoWriter.WriteUInt32(score, writer);
			}
		}
		}
		}
