/*
 * Carries tanknum, a list of signed ints in repeated field 1, and progressbar, a signed int in
 * field 2. Read appends tanknum values from packed or unpacked input and overwrites progressbar;
 * Write emits every tanknum value with its own header, then progressbar only when non-zero.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace game_common.net_msg{
	[global::ProtoBuf.ProtoContract(Name = "MsgUpdateBaseRangeInfo")]
	
	[global::System.Serializable]
	public class MsgUpdateBaseRangeInfo : global::ProtoBuf.Net.Msg
	{
		public MsgUpdateBaseRangeInfo()
		{
			_MsgId = (uint)2000376187;
		}
		
		[global::ProtoBuf.ProtoMember(1, Name = "tanknum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public readonly global::System.Collections.Generic.List<int> tanknum = new global::System.Collections.Generic.List<int>();
		
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "progressbar", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int progressbar;
		public override void Read(ProtoBuf.ProtoReader reader)
		{
			int num;
			while ((num = reader.ReadFieldHeader()) > 0)
			{
				switch(num)
				{
					
					
					case 1:
						
						
							int n1;
							global::ProtoBuf.SubItemToken token111;
							
							
							// Unpacked input has one varint header per value, read in a batch
							// while the next header is field 1; a length-delimited field 1 is a
							// packed block handled in the else branch.
							if (reader.WireType != ProtoBuf.WireType.String)
							{
								n1 = reader.FieldNumber;
								do {
									tanknum.Add(reader.ReadInt32());
								} while (reader.TryReadFieldHeader(n1));
							}
							else
							{
								token111 = ProtoBuf.ProtoReader.StartSubItem(reader);
								while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, reader))
								{
									tanknum.Add(reader.ReadInt32());
								}
								ProtoBuf.ProtoReader.EndSubItem(token111, reader);
							}break;
					case 2:
						
						

						{
							progressbar = reader.ReadInt32();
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
			if(tanknum != null)
			{
				int val0;
				global::System.Collections.Generic.List<int> val0L = tanknum;
				
				for(int i0 = 0; i0 < val0L.Count; i0++)
				{
	val0 = (int)val0L[i0];
					{
							ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
					// Under TwosComplement a negative value such as -1 is written as a ten-byte
					// varint, while small non-negative counts take one byte each.
					ProtoBuf.ProtoWriter.WriteInt32(val0, writer);

					}
				}
			}
			// A progressbar of 0 is omitted; a reader that never sees field 2 keeps its current
			// progressbar, which is 0 on a new instance.
			if(progressbar != default(int))
			{
						ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
					ProtoBuf.ProtoWriter.WriteInt32(progressbar, writer);
			}
		}
		}
		}
