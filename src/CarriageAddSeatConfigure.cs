/*
 * Cost row for adding a seat, holding an id, a vip value and a cost, serialized through
 * protobuf-net and CodeTitans JSON.
 */
using ProtoBuf;
using CodeTitans.JSon;
using UnityEngine;

/// <summary>
/// 增加座位消费
/// </summary>
[JSonSerializable]
[ProtoContract]
public class CarriageAddSeatConfigure 
{
	[Column("id")]		[ProtoMember(1)]	[JSonMember]	public int id;
	
	[Column("vip")]		[ProtoMember(2)]	[JSonMember]	public int vip;
	
	[Column("cost")]		[ProtoMember(3)]	[JSonMember]	public int cost;
}
