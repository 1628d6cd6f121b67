/*
 * Describes one hunter: its type, name, dialogue text, a price in a given coin type and a time
 * type. It also holds five star tiers, each a percent paired with a bag id, spread over flat
 * fields with protobuf numbers 8 to 17.
 */
using CodeTitans.JSon;
using ProtoBuf;

[ProtoContract, JSonSerializable]
public class HunterConfigure
{
	[ProtoMember(1), Column("id"), JSonMember]
	public int id;
	[ProtoMember(2), Column("HunterType"), JSonMember]
	public int HunterType;
	[ProtoMember(3), Column("HunterName"), JSonMember]
	public string HunterName;
	[ProtoMember(4), Column("Dialogue"), JSonMember]
	public string Dialogue;
	[ProtoMember(5), Column("CoinType"), JSonMember]
	public int CoinType;
	[ProtoMember(6), Column("Price"), JSonMember]
	public int Price;
	[ProtoMember(7), Column("TimeType"), JSonMember]
	public int TimeType;
	/// <summary>
	/// Star1Pct and Star4Pct are float while Star2Pct, Star3Pct and Star5Pct are int, so each
	/// source column must hold a value of its own field's type.
	/// </summary>
	[ProtoMember(8), Column("Star1Pct"), JSonMember]
	public float Star1Pct;
	[ProtoMember(9), Column("Stag1BagId"), JSonMember]
	public int Stag1BagId;
	[ProtoMember(10), Column("Star2Pct"), JSonMember]
	public int Star2Pct;
	[ProtoMember(11), Column("Stag2BagId"), JSonMember]
	public int Stag2BagId;
	[ProtoMember(12), Column("Star3Pct"), JSonMember]
	public int Star3Pct;
	[ProtoMember(13), Column("Stag3BagId"), JSonMember]
	public int Stag3BagId;
	[ProtoMember(14), Column("Star4Pct"), JSonMember]
	public float Star4Pct;
	[ProtoMember(15), Column("Stag4BagId"), JSonMember]
	public int Stag4BagId;
	[ProtoMember(16), Column("Star5Pct"), JSonMember]
	public int Star5Pct;
	[ProtoMember(17), Column("Stag5BagId"), JSonMember]
	public int Stag5BagId;
}
