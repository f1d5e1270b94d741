/*
 * Wraps one nested PickItemInfo as length-delimited field 1; Read and Write hand the nested bytes
 * to PickItemInfo's own Read and Write between StartSubItem and EndSubItem.
 */
using System;
using ProtoBuf;

namespace game_common.net_msg{
	[global::ProtoBuf.ProtoContract(Name = "MsgNotifyAddPickItem")]
	
	[global::System.Serializable]
	public class MsgNotifyAddPickItem : global::ProtoBuf.Net.Msg
	{
		public MsgNotifyAddPickItem()
		{
			_MsgId = (uint)3484684306;
		}
		
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "data", DataFormat = global::ProtoBuf.DataFormat.Default)]
			[global::System.ComponentModel.DefaultValueAttribute((string)null)]
		public PickItemInfo data;
		public override void Read(ProtoBuf.ProtoReader reader)
		{
			int num;
			while ((num = reader.ReadFieldHeader()) > 0)
			{
				switch(num)
				{
					
					
					case 1:

					{global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
						// A fresh PickItemInfo is made only when data is null; otherwise data.Read
						// runs on the existing object.
						if (data == null) data = new PickItemInfo();data.Read(reader);
							// EndSubItem, given the token from StartSubItem, returns the reader to
							// the outer message's bounds.
							global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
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
			// A null data is left out of the output entirely.
			if(data != null)
			{
						ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
						ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(data, writer);
					data.Write(writer);
					ProtoBuf.ProtoWriter.EndSubItem(token, writer);
			}
		}
		}
		}
