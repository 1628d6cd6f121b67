/*
 * Row pairing a score value with a reward id, read from the columns id, value and RewardID.
 */
using ProtoBuf;
using CodeTitans.JSon;
using UnityEngine;

[JSonSerializable]
[ProtoContract]
public class PVPScoreReward 
{
	[Column("id")]		[ProtoMember(1)]	[JSonMember]	public int ID;

	[Column("value")]		[ProtoMember(2)]	[JSonMember]	public int Score;

	[Column("RewardID")]		[ProtoMember(3)]	[JSonMember]	public int RewardID;
	
}
