/*
 * Carries two unsigned values, guest_id as field 1 and answer as field 2, both varints; Read fills
 * whichever fields appear, in any order, and Write emits only the non-zero ones, field 1 first.
 */
using System;
using ProtoBuf;

namespace game_common.net_msg{
	[global::ProtoBuf.ProtoContract(Name = "MsgNotifyAnswerInviteTeamMember")]
	
	[global::System.Serializable]
	public class MsgNotifyAnswerInviteTeamMember : global::ProtoBuf.Net.Msg
	{
		public MsgNotifyAnswerInviteTeamMember()
		{
			_MsgId = (uint)4070675517;
		}
		
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "guest_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			[global::System.ComponentModel.DefaultValueAttribute(default(uint))]
		public uint guest_id;
		
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "answer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			[global::System.ComponentModel.DefaultValueAttribute(default(uint))]
		public uint answer;
		public override void Read(ProtoBuf.ProtoReader reader)
		{
			int num;
			// Fields can arrive in any order or repeat; each case overwrites its field, so the
			// last value read wins.
			while ((num = reader.ReadFieldHeader()) > 0)
			{
				switch(num)
				{
					
					
					case 1:
						
						

						{
							guest_id = reader.ReadUInt32();
						}
						break;
					case 2:
						
						

						{
							answer = reader.ReadUInt32();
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
			if(guest_id != default(uint))
			{
						ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
					ProtoBuf.ProtoWriter.WriteUInt32(guest_id, writer);
			}
			// answer is written independently of guest_id, so a message with only a non-zero
			// answer encodes field 2 alone.
			if(answer != default(uint))
			{
						ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
					ProtoBuf.ProtoWriter.WriteUInt32(answer, writer);
			}
		}
		}
		}
