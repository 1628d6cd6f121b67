/*
 * Data row of integer reward fields in two parallel groups, prefixed P and K. Each group has a
 * type, an id, a count and one extra value, and the row also holds a banner string. It is
 * serialized through protobuf-net and CodeTitans JSON. Members 1–10 are the protobuf wire tags, so
 * renumbering any of them breaks reading data serialized earlier.
 */
using ProtoBuf;
using CodeTitans.JSon;
using UnityEngine;

[JSonSerializable]
[ProtoContract]
public class AssistBossReward 
{
	[Column("id")]		[ProtoMember(1)]	[JSonMember]	public int id;
	
	[Column("PRewardType")]		[ProtoMember(2)]	[JSonMember]	public int pRewardType;
	
	[Column("PRewardId")]		[ProtoMember(3)]	[JSonMember]	public int pRewardId;
	
	[Column("PRewardNum")]		[ProtoMember(4)]	[JSonMember]	public int pRewardNum;
	
	[Column("KRewardType")]		[ProtoMember(5)]	[JSonMember]	public int kRewardType;
	
	[Column("KRewardId")]		[ProtoMember(6)]	[JSonMember]	public int kRewardId;
	
	[Column("KRewardNum")]		[ProtoMember(7)]	[JSonMember]	public int kRewardNum;
	
	[Column("PReward")]		[ProtoMember(8)]	[JSonMember]	public int pReward;
	
	[Column("KReward")]		[ProtoMember(9)]	[JSonMember]	public int kReward;

    [Column("bossBanner")]       [ProtoMember(10)]        [JSonMember]    public string bossBanner;
}
