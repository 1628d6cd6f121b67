/*
 * Carries one achievement row as public fields. Each field has a protobuf number, a column name
 * and a JSON marker, so the same object can be filled from any of those sources.
 */
using CodeTitans.JSon;
using ProtoBuf;

[JSonSerializable, ProtoContract]
public class AchievementConfigure
{
	[ProtoMember(1), Column("id"), JSonMember]
	public int ID;
	[ProtoMember(2), Column("isShow"), JSonMember]
	public int IsShow;
	[ProtoMember(3), Column("subType"), JSonMember]
	public int SubType;
	[ProtoMember(4), Column("singleMode"), JSonMember]
	public int SingleMode;
	[ProtoMember(5), Column("icon"), JSonMember]
	public string Icon;
	/// <summary>
	/// The column type fills CategoryType. Column and field names also differ at reward and
	/// typeIsAccumulative, so a search by one name will miss the other.
	/// </summary>
	[ProtoMember(6), Column("type"), JSonMember]
	public int CategoryType;
	[ProtoMember(7), Column("parameter1"), JSonMember]
	public int Parameter1;
	[ProtoMember(8), Column("parameter2"), JSonMember]
	public int Parameter2;
	[ProtoMember(9), Column("parameter3"), JSonMember]
	public int Parameter3;
	[ProtoMember(10), Column("reward"), JSonMember]
	public int RewardID;
	[ProtoMember(11), Column("typeIsAccumulative"), JSonMember]
	public int Accumulative;
	[ProtoMember(12), Column("gotoAction"), JSonMember]
	public int GotoAction;
}
