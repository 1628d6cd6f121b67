/*
 * Describes one daily login entry: a reward id, a VIP level and a float multiplier for a bonus,
 * and a currency type with its cost.
 */
using CodeTitans.JSon;
using ProtoBuf;

[JSonSerializable, ProtoContract]
public class DailyLoginRewardConfigure
{
	[ProtoMember(1), Column("ID"), JSonMember]
	public int ID;
	[ProtoMember(2), Column("rewardID"), JSonMember]
	public int RewardID;
	[ProtoMember(3), Column("VIPBonusRequireLv"), JSonMember]
	public int VIPBonusRequireLv;
	[ProtoMember(4), Column("VIPBonusMultiplier"), JSonMember]
	public float VIPBonusMultiplier;
	[ProtoMember(5), Column("SignCurrencyType"), JSonMember]
	public int SignCurrencyType;
	[ProtoMember(6), Column("CurrencyCost"), JSonMember]
	public int CurrencyCost;
}
