/*
 * Carries two repeated nested messages, PlayerFrameSyncInfo entries in field 1 and
 * DungeonPlayerInfo entries in field 2. Read appends each decoded entry to the matching read-only
 * list, and Write emits every entry, the field 1 list first, each with its own header and
 * length-delimited body.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace game_common.net_msg{
	[global::ProtoBuf.ProtoContract(Name = "MsgNotifyFrameSync")]
	
	[global::System.Serializable]
	public class MsgNotifyFrameSync : global::ProtoBuf.Net.Msg
	{
		public MsgNotifyFrameSync()
		{
			_MsgId = (uint)2095460527;
		}
		
		[global::ProtoBuf.ProtoMember(1, Name = "data", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public readonly global::System.Collections.Generic.List<PlayerFrameSyncInfo> data = new global::System.Collections.Generic.List<PlayerFrameSyncInfo>();
		
		[global::ProtoBuf.ProtoMember(2, Name = "player_update", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public readonly global::System.Collections.Generic.List<DungeonPlayerInfo> player_update = new global::System.Collections.Generic.List<DungeonPlayerInfo>();
		public override void Read(ProtoBuf.ProtoReader reader)
		{
			int num;
			while ((num = reader.ReadFieldHeader()) > 0)
			{
				switch(num)
				{
					
					
					case 1:
						PlayerFrameSyncInfo val1;
						// Consecutive field 1 entries are read in one batch: TryReadFieldHeader
						// takes the next header only if it is field 1 again, otherwise the outer
						// loop handles it.
						int n1 = reader.FieldNumber;
						do{
							ProtoBuf.SubItemToken token44 = ProtoBuf.ProtoReader.StartSubItem(reader);
							// Each entry is a new PlayerFrameSyncInfo added to data; entries
							// already in the list from an earlier Read are kept.
							val1 = new PlayerFrameSyncInfo(); val1.Read(reader);
							data.Add(val1);
							ProtoBuf.ProtoReader.EndSubItem(token44, reader);
						} while (reader.TryReadFieldHeader(n1));
						break;
					case 2:
						DungeonPlayerInfo val2;
						// Same batching for field 2; if fields 1 and 2 interleave on the wire,
						// each list still keeps its own arrival order.
						int n2 = reader.FieldNumber;
						do{
							ProtoBuf.SubItemToken token45 = ProtoBuf.ProtoReader.StartSubItem(reader);
							val2 = new DungeonPlayerInfo(); val2.Read(reader);
							player_update.Add(val2);
							ProtoBuf.ProtoReader.EndSubItem(token45, reader);
						} while (reader.TryReadFieldHeader(n2));
						break;
					default:
						reader.SkipField();
						break;
				}
			}
		}
		
		public override void Write(ProtoBuf.ProtoWriter writer)
		{
			if(data != null)
			{
				PlayerFrameSyncInfo val0;
				global::System.Collections.Generic.List<PlayerFrameSyncInfo> val0L = data;
				
				for(int i0 = 0; i0 < val0L.Count; i0++)
				{
	// Entries must be non-null, since val0.Write is called on each one and only the list itself is
	// checked.
	val0 = (PlayerFrameSyncInfo)val0L[i0];
					{
						ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
						ProtoBuf.SubItemToken token46 = ProtoBuf.ProtoWriter.StartSubItem(val0, writer);
					val0.Write(writer);
					ProtoBuf.ProtoWriter.EndSubItem(token46, writer);
					}
				}
			}
			if(player_update != null)
			{
				DungeonPlayerInfo val1;
				global::System.Collections.Generic.List<DungeonPlayerInfo> val1L = player_update;
				
				for(int i1 = 0; i1 < val1L.Count; i1++)
				{
	val1 = (DungeonPlayerInfo)val1L[i1];
					{
						// Items go out in list order, so a reader rebuilds player_update in the
						// same order.
						ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
						ProtoBuf.SubItemToken token47 = ProtoBuf.ProtoWriter.StartSubItem(val1, writer);
					val1.Write(writer);
					ProtoBuf.ProtoWriter.EndSubItem(token47, writer);
					}
				}
			}
		}
		}
		}
