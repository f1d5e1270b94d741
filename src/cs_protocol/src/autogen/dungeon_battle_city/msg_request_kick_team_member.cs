/*
 * Carries team_id as unsigned varint field 1; Read decodes it and Write emits it only when it is
 * not 0.
 */
using System;
using ProtoBuf;

namespace game_common.net_msg{
	[global::ProtoBuf.ProtoContract(Name = "MsgRequestKickTeamMember")]
	
	[global::System.Serializable]
	public class MsgRequestKickTeamMember : global::ProtoBuf.Net.Msg
	{
		public MsgRequestKickTeamMember()
		{
			_MsgId = (uint)2970476048;
		}
		
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "team_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			[global::System.ComponentModel.DefaultValueAttribute(default(uint))]
		public uint team_id;
		public override void Read(ProtoBuf.ProtoReader reader)
		{
			int num;
			// Fields other than 1 are stepped over with SkipField; a repeated field 1 leaves the
			// last value in team_id.
			while ((num = reader.ReadFieldHeader()) > 0)
			{
				switch(num)
				{
					
					
					case 1:
						
						

						{
							team_id = reader.ReadUInt32();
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
			// A team_id of 0 produces an empty body.
			if(team_id != default(uint))
			{
						ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
					ProtoBuf.ProtoWriter.WriteUInt32(team_id, writer);
			}
		}
		}
		}
