/*
 * Holds one row of gacha UI settings. protobuf-net serializes it through the numbered ProtoMember
 * tags, and CodeTitans JSON through JSonMember. Begin and end times are stored as strings, and
 * dtBegin and dtEnd parse them into DateTime again on every read.
 */
using ProtoBuf;
using System;
using UnityEngine;
using CodeTitans.JSon;

[ProtoContract, JSonSerializable]
public class GachaUIConfigure
{
	[ProtoMember(1), JSonMember, Column("id")]
	public int id;

	[JSonMember]
	[ProtoMember(2), Column("hunterID")]
	public int hunterID;

	[ProtoMember(3), JSonMember, Column("type")]
	public int type;

	[JSonMember]
	[ProtoMember(4), Column("beginDateTime")]
	public string beginDateTime;

	[ProtoMember(5), JSonMember, Column("endDateTime")]
	public string endDateTime;

	[JSonMember]
	[ProtoMember(6), Column("prefabName")]
	public string prefabName;

	[JSonMember]
	[ProtoMember(7), Column("picture")]
	public string picture;

	[ProtoMember(8), JSonMember, Column("title")]
	public string title;

	[JSonMember]
	[ProtoMember(9), Column("content")]
	public string content;

	[JSonMember]
	[ProtoMember(10), Column("contentSize")]
	public int contentSize;

	public System.DateTime dtBegin
	{
		get
		{
			try
			{
				// The string must match yyyy/MM/dd HH:mm:ss exactly under en-US. A null or
				// malformed value throws inside the try, and ServerTime.CPP_TIME_0 is returned
				// instead.
				return System.DateTime.ParseExact(beginDateTime, "yyyy/MM/dd HH:mm:ss", new System.Globalization.CultureInfo("en-US"));
			}
			catch
			{
				return ServerTime.CPP_TIME_0;
			}
		}
	}

	public System.DateTime dtEnd
	{
		get
		{
			try
			{
				// Same exact format and same fallback as dtBegin, applied to endDateTime.
				return System.DateTime.ParseExact(endDateTime, "yyyy/MM/dd HH:mm:ss", new System.Globalization.CultureInfo("en-US"));
			}
			catch
			{
				return ServerTime.CPP_TIME_0;
			}
		}
	}
}
