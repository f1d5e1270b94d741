/*
 * Carries failreason as length-delimited string field 1; Read replaces it with the decoded text
 * and Write sends it only when it differs from "".
 */
using System;
using ProtoBuf;

namespace game_common.net_msg{
	[global::ProtoBuf.ProtoContract(Name = "MsgResponseQuitTeam")]
	
	[global::System.Serializable]
	public class MsgResponseQuitTeam : global::ProtoBuf.Net.Msg
	{
		public MsgResponseQuitTeam()
		{
			_MsgId = (uint)851114421;
		}
		
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "failreason", DataFormat = global::ProtoBuf.DataFormat.Default)]
			[global::System.ComponentModel.DefaultValueAttribute("")]
		public string failreason = "";
		public override void Read(ProtoBuf.ProtoReader reader)
		{
			int num;
			while ((num = reader.ReadFieldHeader()) > 0)
			{
				switch(num)
				{
					
					
					case 1:
						
						

						{
							failreason = reader.ReadString();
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
			if(failreason != "")
			{
						ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
					ProtoBuf.ProtoWriter.WriteString(failreason, writer);
			}
		}
		}
		}
