/*
 * Carries guest_id as unsigned varint field 1; Read picks it out of the stream and Write sends it
 * only when non-zero.
 */
using System;
using ProtoBuf;

namespace game_common.net_msg{
	[global::ProtoBuf.ProtoContract(Name = "MsgRequestInviteTeamMember")]
	
	[global::System.Serializable]
	public class MsgRequestInviteTeamMember : global::ProtoBuf.Net.Msg
	{
		public MsgRequestInviteTeamMember()
		{
			_MsgId = (uint)2382780394;
		}
		
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "guest_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			[global::System.ComponentModel.DefaultValueAttribute(default(uint))]
		public uint guest_id;
		public override void Read(ProtoBuf.ProtoReader reader)
		{
			int num;
			// Reading ends when the header read returns 0; field numbers other than 1 are skipped.
			while ((num = reader.ReadFieldHeader()) > 0)
			{
				switch(num)
				{
					
					
					case 1:
						
						

						{
							guest_id = reader.ReadUInt32();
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
			// Omitting zero matches a fresh instance's value, so 0 survives encoding as an absent
			// field.
			if(guest_id != default(uint))
			{
						ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
					ProtoBuf.ProtoWriter.WriteUInt32(guest_id, writer);
			}
		}
		}
		}
