/*
 * Carries a list of unsigned team ids in repeated field 1; Read appends decoded ids in wire order,
 * taking either packed or unpacked input, and Write emits each id unpacked with its own varint
 * header.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace game_common.net_msg{
	[global::ProtoBuf.ProtoContract(Name = "MsgNotifyInviteList")]
	
	[global::System.Serializable]
	public class MsgNotifyInviteList : global::ProtoBuf.Net.Msg
	{
		public MsgNotifyInviteList()
		{
			_MsgId = (uint)2485281911;
		}
		
		[global::ProtoBuf.ProtoMember(1, Name = "team_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public readonly global::System.Collections.Generic.List<uint> team_id = new global::System.Collections.Generic.List<uint>();
		public override void Read(ProtoBuf.ProtoReader reader)
		{
			int num;
			while ((num = reader.ReadFieldHeader()) > 0)
			{
				switch(num)
				{
					
					
					case 1:
							int n1;
							global::ProtoBuf.SubItemToken token92;
							
							
							// Any wire type other than length-delimited is read as unpacked, one
							// header per id; the do-while adds the first value, whose header is
							// already read, then keeps going while the next header is field 1
							// again.
							if (reader.WireType != ProtoBuf.WireType.String)
							{
								n1 = reader.FieldNumber;
								do {
									team_id.Add(reader.ReadUInt32());
								} while (reader.TryReadFieldHeader(n1));
							}
							else
							{
								// A length-delimited field 1 is a packed run of varints, read
								// until the block ends.
								token92 = ProtoBuf.ProtoReader.StartSubItem(reader);
								while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, reader))
								{
									team_id.Add(reader.ReadUInt32());
								}
								ProtoBuf.ProtoReader.EndSubItem(token92, reader);
							}break;
					default:
						reader.SkipField();
						break;
				}
			}
		}
		
		public override void Write(ProtoBuf.ProtoWriter writer)
		{
			if(team_id != null)
			{
				uint val0;
				global::System.Collections.Generic.List<uint> val0L = team_id;
				
				for(int i0 = 0; i0 < val0L.Count; i0++)
				{
	val0 = (uint)val0L[i0];
					{
							ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
					ProtoBuf.ProtoWriter.WriteUInt32(val0, writer);

					}
				}
			}
		}
		}
		}
