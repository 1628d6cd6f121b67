/*
 * Holds a single reward, as a type, item id and value, for one id. Its column names match reward 0
 * in AchievementRewardIndexConfigure.
 */
using CodeTitans.JSon;
using ProtoBuf;

[JSonSerializable, ProtoContract]
public class DailyLoginRewardIndexConfigure
{
	[ProtoMember(1), Column("id"), JSonMember]
	public int ID;
	[ProtoMember(2), Column("reward0Type"), JSonMember]
	public int Reward0Type;
	[ProtoMember(3), Column("rewardItem0ID"), JSonMember]
	public int RewardItem0Id;
	[ProtoMember(4), Column("reward0Value"), JSonMember]
	public int Reward0Value;
}
