/*
 * Per-VIP-level row of integer settings: a recharge value, sweep, alchemy and strengthening
 * values, gift and reward ids, and AP bonuses. It is serialized through protobuf-net and
 * CodeTitans JSON under tags 1–13.
 */
using ProtoBuf;
using CodeTitans.JSon;
using UnityEngine;

[ProtoContract]
[JSonSerializable]
public class VIPConfigure
{
	[Column("id")]		[ProtoMember(1)]	[JSonMember]	public int Id;

	[Column("Recharge")]		[ProtoMember(2)]	[JSonMember]	public int Recharge;
	
		
	[Column("SweepTime")]		[ProtoMember(3)]	[JSonMember]	public int SweepTime;


	[Column("MaidUpgrade")]		[ProtoMember(4)]	[JSonMember]	public int MaidUpgrade;


	[Column("AlchemyProficiency")]		[ProtoMember(5)]	[JSonMember]	public int AlchemyProficiency;


	[Column("AlchemyTime")]		[ProtoMember(6)]	[JSonMember]	public int AlchemyTime;


	[Column("GiftId")]		[ProtoMember(7)]	[JSonMember]	public int GiftId;


	[Column("RewardID")]		[ProtoMember(8)]	[JSonMember]	public int RewardID;
	
	
	[Column("AdditiveAP")]		[ProtoMember(9)]	[JSonMember]	public int AdditiveAP;


    [Column("SbossForceRebornplus")]      [ProtoMember(10)]    [JSonMember]    public int SbossForceRebornplus;
    
		
	[Column("APBuyBonus")]		[ProtoMember(11)]	[JSonMember]	public int APBuyBonus;



	[Column("AdvancedStrengthen")]		[ProtoMember(12)]	[JSonMember]	public int AdvancedStrengthen;

	/// <summary>
	/// Tag 13 is the highest in use; a new column needs tag 14 or above, because changing existing
	/// numbers breaks reading previously serialized rows.
	/// </summary>
	[Column("VIPSEMultiplier")]		[ProtoMember(13)]	[JSonMember]	public int VIPSEMultiplier;
}
