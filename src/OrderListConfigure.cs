/*
 * Row linking an id and a name to an events group id, serialized through protobuf-net and JSON.
 */
using ProtoBuf;
using CodeTitans.JSon;
using UnityEngine;

[JSonSerializable]
[ProtoContract]
public class OrderListConfigure 
{
	[Column("id")]		[ProtoMember(1)]	[JSonMember]	public int id;

	[Column("EventsGroupID")]		[ProtoMember(2)]	[JSonMember]	public int EventsGroupID;

	[Column("Name")]		[ProtoMember(3)]	[JSonMember]	public string Name;
}
