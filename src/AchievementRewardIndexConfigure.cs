/*
 * Lists up to three rewards for one id. Each reward is a type, item id and value triple kept in
 * flat fields.
 */
using CodeTitans.JSon;
using ProtoBuf;

[JSonSerializable, ProtoContract]
public class AchievementRewardIndexConfigure
{
	[ProtoMember(1), Column("id"), JSonMember]
	public int ID;
	/// <summary>
	/// Protobuf numbers follow the triple: reward N uses 3N+2, 3N+3 and 3N+4. For example, reward 0
	/// takes 2 to 4 and reward 2 takes 8 to 10.
	/// </summary>
	[ProtoMember(2), Column("reward0Type"), JSonMember]
	public int Reward0Type;
	[ProtoMember(3), Column("rewardItem0ID"), JSonMember]
	public int RewardItem0Id;
	[ProtoMember(4), Column("reward0Value"), JSonMember]
	public int Reward0Value;
	[ProtoMember(5), Column("reward1Type"), JSonMember]
	public int Reward1Type;
	[ProtoMember(6), Column("rewardItem1ID"), JSonMember]
	public int RewardItem1Id;
	[ProtoMember(7), Column("reward1Value"), JSonMember]
	public int Reward1Value;
	[ProtoMember(8), Column("reward2Type"), JSonMember]
	public int Reward2Type;
	[ProtoMember(9), Column("rewardItem2ID"), JSonMember]
	public int RewardItem2Id;
	[ProtoMember(10), Column("reward2Value"), JSonMember]
	public int Reward2Value;
}
