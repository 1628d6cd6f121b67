/*
 * Data row with a gold cost, a day count, several integer bonus values and a daily reward id. All
 * of it is serialized through protobuf-net and CodeTitans JSON with fixed tags 1–7.
 */
using ProtoBuf;
using CodeTitans.JSon;
using UnityEngine;

[ProtoContract]
[JSonSerializable]

public class MonthlyConfigure {
	[Column("id")]		[ProtoMember(1)]	[JSonMember]	public int Id;

	[Column("CostGold")]		[ProtoMember(2)]	[JSonMember]	public int CostGold;

	[Column("Days")]		[ProtoMember(3)]	[JSonMember]	public int Days;


	[Column("CPAdd")]		[ProtoMember(4)]	[JSonMember]	public int CPAdd;


	[Column("AlchemyCrit")]		[ProtoMember(5)]	[JSonMember]	public int AlchemyCrit;


	[Column("AlchemySuccess")]		[ProtoMember(6)]	[JSonMember]	public int AlchemySuccess;


	[Column("DailyRewardId")]		[ProtoMember(7)]	[JSonMember]	public int DailyRewardId;

}
