/*
 * Cost row for unlocking a carriage, holding an id, a vip value and a cost, serialized through
 * protobuf-net and JSON.
 */
using ProtoBuf;
using CodeTitans.JSon;
using UnityEngine;

/// <summary>
/// 解锁战车消费
/// </summary>
[JSonSerializable]
[ProtoContract]
public class CarriageUnlockConfigure 
{
	[Column("id")]		[ProtoMember(1)]	[JSonMember]	public int id;
	
	[Column("vip")]		[ProtoMember(2)]	[JSonMember]	public int vip;
	
	[Column("cost")]		[ProtoMember(3)]	[JSonMember]	public int cost;
}
