/*
 * Event entry row of strings and ints, serialized through protobuf-net and JSON. Two computed
 * properties turn the StartDate and EndDate strings into DateTime values. The strings are parsed
 * again on every read, with no caching.
 */
using ProtoBuf;
using CodeTitans.JSon;
using UnityEngine;
using System;
using System.Globalization;

[ProtoContract]
[JSonSerializable]
public class OrderConfigure 
{
	[Column("id")]		[ProtoMember(1)]	[JSonMember]	public int Id;

	[Column("StartDate")]		[ProtoMember(2)]	[JSonMember]	public string StartDate;

	[Column("EndDate")]		[ProtoMember(3)]	[JSonMember]	public string EndDate;


	[Column("EventIcon")]		[ProtoMember(4)]	[JSonMember]	public string EventIcon;


	[Column("EventName")]		[ProtoMember(5)]	[JSonMember]	public string EventName;

	
	[Column("RewardTitle")]		[ProtoMember(6)]	[JSonMember]	public string RewardTitle;


	[Column("RequestTitle")]		[ProtoMember(7)]	[JSonMember]	public string RequestTitle;


	[Column("InfoText")]		[ProtoMember(8)]	[JSonMember]	public string InfoText;


	[Column("ConfirmButton")]		[ProtoMember(9)]	[JSonMember]	public string ConfirmButton;


	[Column("entranceType")]		[ProtoMember(10)]	[JSonMember]	public int entranceType;
	
	/// <summary>
	/// Strict parse of StartDate with the format yyyy/MM/dd HH:mm:ss under en-US culture: a
	/// four-digit year, slash separators and 24-hour time. Any other shape, or a null string, makes
	/// ParseExact throw, and the result has DateTimeKind.Unspecified.
	/// </summary>
	public DateTime OrderStartTime{
		get{
			CultureInfo culture = new CultureInfo("en-US");
			return DateTime.ParseExact(StartDate,"yyyy/MM/dd HH:mm:ss",culture);
		}
	}
	/// <summary>
	/// Same strict parse for EndDate; nothing here checks that it falls after the start.
	/// </summary>
	public DateTime OrderEndTime{
		get{
			CultureInfo culture = new CultureInfo("en-US");
			return DateTime.ParseExact(EndDate,"yyyy/MM/dd HH:mm:ss",culture);
		}
	}
	
}
