/*
 * Configuration row that pairs an integer key with a URL string; it can be serialized through
 * protobuf-net and CodeTitans JSON.
 */
using ProtoBuf;
using CodeTitans.JSon;
using UnityEngine;

/// <summary>
/// 跳转链接的配置文件
/// </summary>
[ProtoContract]
[JSonSerializable]
public class AnnounceURLConfigure 
{
	[Column("UID")]		[ProtoMember(1)]	[JSonMember]	public int ID;
	
	[Column("URL")]		[ProtoMember(2)]	[JSonMember]	public string URL;
}
