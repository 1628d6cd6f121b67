/*
 * Message classes that protobuf-net and CodeTitans JSON both read and write, each field keyed by
 * its ProtoMember tag. RespGetBroadcast carries an array of broadcast entries. Each entry's
 * Content property turns the raw content string into display text: it splits the string on '#',
 * blanks a TYPE marker and swaps an ID segment for a name from StaticConfigure. The ladder and
 * activity classes hold plain values.
 */
using System;
using ProtoBuf;
using CodeTitans.JSon;

[ProtoContract]
[JSonSerializable]
public class RequestGetBroadcastResp
{
	/// <summary>
	/// 广播开始时间
	/// </summary>
	[ProtoMember(1)]
	[JSonMember]
	public Int32 starttime;
	
	/// <summary>
	/// 广播持续时间(单位:秒)
	/// </summary>
	[ProtoMember(2)]
	[JSonMember]
	public Int32 duration;
	
	/// <summary>
	/// 广播播放优先级
	/// </summary>
	[ProtoMember(3)]
	[JSonMember]
	public Int32 priority;
	
	/// <summary>
	/// 广播播放间隔(单位:秒)
	/// </summary>
	[ProtoMember(4)]
	[JSonMember]
	public Int32 interval;
	
	/// <summary>
	/// 广播播放次数
	/// </summary>
	[ProtoMember(5)]
	[JSonMember]
	public Int32 repeat;
	
	/// <summary>
	/// 广播播放内容
	/// </summary>
	[ProtoMember(6)]
	[JSonMember]
	public String content;

	/// <summary>
	/// Example: "TYPE:1#MAID_ID:5#joined" splits into three segments. The TYPE segment is blanked,
	/// MAID_ID:5 becomes the localized name of maid 5, and the result is that name followed by
	/// "joined". The '#' separators are dropped.
	/// </summary>
	public string Content
	{
		get
		{
			string perfectContent = string.Empty;
			string[] compo = content.Split('#');
			
			int sign = 0;
			for (int i = 0; i < compo.Length; i++)
			{
				string com = compo[i];
				if (com.StartsWith("TYPE"))
				{
					string[] com2 = com.Split(':');
					if (com2 != null && com2.Length == 2)
					{
						string num = com2[1];
						// sign keeps the value from the last TYPE segment with exactly one colon.
						// A failed parse sets it to 0, so no ID segment is replaced.
						int.TryParse(num, out sign);
						
						if (sign > 0)
						{
							//去掉类型
							compo[i] = string.Empty;
						}
					}
				}
			}
			
			int srcid = 0;
			if (sign == 1)
			{
				for (int i = 0; i < compo.Length; i++)
				{
					string com = compo[i];
					if (com.StartsWith("MAID_ID"))
					{
						string[] com2 = com.Split(':');
						if (com2 != null && com2.Length == 2)
						{
							string num = com2[1];
							int.TryParse(num, out srcid);
							
							MaidConfigure maid = StaticConfigure.ins.maids.Find(x => x.id == srcid);
							if (maid != null)
							{
								// An ID with no matching configuration entry is left as its raw
								// text, such as MAID_ID:5.
								compo[i] = Localization.instance.Get(maid.name);
							}
						}
					}
				}
			}
			else if (sign == 2)
			{
				for (int i = 0; i < compo.Length; i++)
				{
					string com = compo[i];
					if (com.StartsWith("ITEM_ID"))
					{
						string[] com2 = com.Split(':');
						if (com2 != null && com2.Length == 2)
						{
							string num = com2[1];
							int.TryParse(num, out srcid);
							
							ItemConfigure item = StaticConfigure.ins.items.Find(x => x.ItemId == srcid);
							if (item != null)
							{
								compo[i] = item.ItemName;
							}
						}
					}
				}
			}
			
			foreach (string com in compo)
			{
				perfectContent += com;
			}
			return perfectContent;
		}
	}
}

[JSonSerializable, ProtoContract]
public class RespLadderInfo
{
	[JSonMember, ProtoMember(1)]
	public int win;
	[JSonMember, ProtoMember(2)]
	public int lose;
	[JSonMember, ProtoMember(3)]
	public int score;
	[JSonMember, ProtoMember(4)]
	public int times;
	
	[JSonMember, ProtoMember(5)]
	public int worship;
	[JSonMember, ProtoMember(6)]
	public int wsflag;
}

[JSonSerializable, ProtoContract]
public class RespActivityState
{
	[JSonMember, ProtoMember(1)]
	public int nID;
	
	[JSonMember, ProtoMember(2)]
	public int nState;
	
	[JSonMember, ProtoMember(3)]
	public int nEndTime;
}

[ProtoContract]
[JSonSerializable]
public class RespGetBroadcast
{
	/// <summary>
	/// 广播播放内容
	/// </summary>
	[ProtoMember(1)]
	[JSonMember]
	public RequestGetBroadcastResp[] content;
}
