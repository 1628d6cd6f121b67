/*
 * Row mapping an id to the cost of a cooldown reset, serialized through protobuf-net and JSON.
 */
using ProtoBuf;
using CodeTitans.JSon;
using UnityEngine;

/// <summary>
/// CD重置消费
/// </summary>
[JSonSerializable]
[ProtoContract]
public class CarriageColldownResetConfigure 
{
	[Column("id")]		[ProtoMember(1)]	[JSonMember]	public int id;
	
	[Column("cost")]		[ProtoMember(2)]	[JSonMember]	public int cost;
}
