/*
 * Row mapping an id to the cost of collecting, serialized through protobuf-net and JSON.
 */
using ProtoBuf;
using CodeTitans.JSon;
using UnityEngine;

/// <summary>
/// 收集爆破物品消费
/// </summary>
[JSonSerializable]
[ProtoContract]
public class CarriageCollectConfigure 
{
	[Column("id")]		[ProtoMember(1)]	[JSonMember]	public int id;
	
	[Column("cost")]		[ProtoMember(2)]	[JSonMember]	public int cost;
}
