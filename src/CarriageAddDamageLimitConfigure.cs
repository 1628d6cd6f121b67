/*
 * Cost row for raising the damage limit. Each entry holds an id, a vip value, a cost and the bonus
 * added to the limit, all serialized through protobuf-net and JSON.
 */
using ProtoBuf;
using CodeTitans.JSon;
using UnityEngine;

/// <summary>
/// 增加已爆破物品上限消费
/// </summary>
[JSonSerializable]
[ProtoContract]
public class CarriageAddDamageLimitConfigure 
{
	[Column("id")]		[ProtoMember(1)]	[JSonMember]	public int id;
	
	[Column("vip")]		[ProtoMember(2)]	[JSonMember]	public int vip;
	
	[Column("cost")]		[ProtoMember(3)]	[JSonMember]	public int cost;
	
	[Column("damageLimitBonus")]		[ProtoMember(4)]	[JSonMember]	public int damageLimitBonus;
}
