/*
 * Per-carriage base values: the starting seat count, the starting damage limit, and the repair
 * amounts for the small and big hammer. Protobuf tags 1–5 fix the wire layout, so renumbering them
 * breaks previously serialized data.
 */
using ProtoBuf;
using CodeTitans.JSon;
using UnityEngine;

/// <summary>
/// 战车属性
/// </summary>
[JSonSerializable]
[ProtoContract]
public class CarriageAttributeConfigure 
{
	[Column("id")]		[ProtoMember(1)]	[JSonMember]	public int id;
	
	[Column("initSeatCount")]		[ProtoMember(2)]	[JSonMember]	public int initSeatCount;
	
	[Column("initDamageLimit")]		[ProtoMember(3)]	[JSonMember]	public int initDamageLimit;
	
	[Column("smallHammerRepair")]		[ProtoMember(4)]	[JSonMember]	public int smallHammerRepair;
	
	[Column("bigHammerRepair")]		[ProtoMember(5)]	[JSonMember]	public int bigHammerRepair;
}
