/*
 * Row mapping a VIP level to its maximum refresh count, serialized through protobuf-net and JSON.
 */
using ProtoBuf;
using CodeTitans.JSon;
using UnityEngine;

[JSonSerializable]
[ProtoContract]
public class TowerVipConfigure 
{
	[Column("VipLevel")]		[ProtoMember(1)]	[JSonMember]	public int vipLevel;
	
	[Column("RefreshTimeMax")]		[ProtoMember(2)]	[JSonMember]	public int refreshTimeMax;
}
