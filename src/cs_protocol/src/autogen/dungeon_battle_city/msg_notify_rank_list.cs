/*
 * Carries rank_list, an ordered list of unsigned values in repeated field 1; Read appends in wire
 * order from packed or unpacked input, and Write emits one varint header per value, so the order
 * written is the order a reader rebuilds.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace game_common.net_msg{
	[global::ProtoBuf.ProtoContract(Name = "MsgNotifyRankList")]
	
	[global::System.Serializable]
	public class MsgNotifyRankList : global::ProtoBuf.Net.Msg
	{
		public MsgNotifyRankList()
		{
			_MsgId = (uint)372180862;
		}
		
		[global::ProtoBuf.ProtoMember(1, Name = "rank_list", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public readonly global::System.Collections.Generic.List<uint> rank_list = new global::System.Collections.Generic.List<uint>();
		public override void Read(ProtoBuf.ProtoReader reader)
		{
			int num;
			while ((num = reader.ReadFieldHeader()) > 0)
			{
				switch(num)
				{
					
					
					case 1:
							int n1;
							global::ProtoBuf.SubItemToken token83;
							
							
							// Unpacked case: the first value's header is already consumed, the
							// do-while adds it, and TryReadFieldHeader keeps pulling values while
							// the next header is field 1.
							if (reader.WireType != ProtoBuf.WireType.String)
							{
								n1 = reader.FieldNumber;
								do {
									rank_list.Add(reader.ReadUInt32());
								} while (reader.TryReadFieldHeader(n1));
							}
							else
							{
								// Packed case: the field body is one length-prefixed run of
								// varints, consumed until HasSubValue reports none left.
								token83 = ProtoBuf.ProtoReader.StartSubItem(reader);
								while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, reader))
								{
									rank_list.Add(reader.ReadUInt32());
								}
								ProtoBuf.ProtoReader.EndSubItem(token83, reader);
							}break;
					default:
						reader.SkipField();
						break;
				}
			}
		}
		
		public override void Write(ProtoBuf.ProtoWriter writer)
		{
			if(rank_list != null)
			{
				uint val0;
				global::System.Collections.Generic.List<uint> val0L = rank_list;
				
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
