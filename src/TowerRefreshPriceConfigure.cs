/*
 * Row mapping a refreshTime value to its price, serialized through protobuf-net and JSON.
 */
using ProtoBuf;
using CodeTitans.JSon;
using UnityEngine;

[JSonSerializable]
[ProtoContract]
public class TowerRefreshPriceConfigure 
{
	[Column("RefreshTime")]		[ProtoMember(1)]	[JSonMember]	public int refreshTime;
	
	[Column("Price")]		[ProtoMember(2)]	[JSonMember]	public int price;
	
}
