/*
 * Carries a list of unsigned ids as repeated field 1; Read appends to the list without clearing it
 * and accepts both packed and unpacked encodings, while Write always emits the unpacked form with
 * one header per id.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace game_common.net_msg{
	[global::ProtoBuf.ProtoContract(Name = "MsgNotifyClearPickItem")]
	
	[global::System.Serializable]
	public class MsgNotifyClearPickItem : global::ProtoBuf.Net.Msg
	{
		public MsgNotifyClearPickItem()
		{
			_MsgId = (uint)539033065;
		}
		
		[global::ProtoBuf.ProtoMember(1, Name = "id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public readonly global::System.Collections.Generic.List<uint> id = new global::System.Collections.Generic.List<uint>();
		public override void Read(ProtoBuf.ProtoReader reader)
		{
			int num;
			while ((num = reader.ReadFieldHeader()) > 0)
			{
				switch(num)
				{
					
					
					case 1:
							int n1;
							global::ProtoBuf.SubItemToken token23;
							
							
							// A wire type other than length-delimited means unpacked: each element
							// has its own header, and TryReadFieldHeader consumes the next header
							// only when it repeats field 1, so headers for field 1 carrying 5 then
							// 7 add both before the outer loop resumes.
							if (reader.WireType != ProtoBuf.WireType.String)
							{
								n1 = reader.FieldNumber;
								do {
									id.Add(reader.ReadUInt32());
								} while (reader.TryReadFieldHeader(n1));
							}
							else
							{
								// Packed form: one length-delimited block of varints, read until
								// HasSubValue reports the block is used up.
								token23 = ProtoBuf.ProtoReader.StartSubItem(reader);
								while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, reader))
								{
									id.Add(reader.ReadUInt32());
								}
								ProtoBuf.ProtoReader.EndSubItem(token23, reader);
							}break;
					default:
						reader.SkipField();
						break;
				}
			}
		}
		
		public override void Write(ProtoBuf.ProtoWriter writer)
		{
			if(id != null)
			{
				uint val0;
				global::System.Collections.Generic.List<uint> val0L = id;
				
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
