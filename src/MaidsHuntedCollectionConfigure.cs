/*
 * Holds one row of a hunted-maid collection table: an id, a Star value, a MaidCount and twenty
 * pairs of maid id and percentage. protobuf-net serializes each field through its ProtoMember tag,
 * and CodeTitans JSON through JSonMember.
 */
using ProtoBuf;
using UnityEngine;
using CodeTitans.JSon;

[JSonSerializable, ProtoContract]
public class MaidsHuntedCollectionConfigure
{
	/// <summary>
	/// Tags follow declaration order, so pair N uses tag 2N+2 for MaidIdN and 2N+3 for MaidPctN.
	/// For example, pair 20 takes tags 42 and 43. Renumbering a tag stops protobuf data written
	/// with the old numbers from being read back.
	/// </summary>
	[ProtoMember(1), JSonMember, Column("id")]
	public int id;

	[ProtoMember(2), JSonMember, Column("Star")]
	public int Star;

	/// <summary>
	/// MaidCount is stored as a plain number, and nothing in this class ties it to how many id
	/// slots are filled.
	/// </summary>
	[ProtoMember(3), JSonMember, Column("MaidCount")]
	public int MaidCount;

	[JSonMember]
	[ProtoMember(4), Column("MaidId1")]
	public int MaidId1;

	[JSonMember]
	[ProtoMember(5), Column("MaidPct1")]
	public int MaidPct1;

	[JSonMember]
	[ProtoMember(6), Column("MaidId2")]
	public int MaidId2;

	[ProtoMember(7), JSonMember, Column("MaidPct2")]
	public int MaidPct2;

	[ProtoMember(8), JSonMember, Column("MaidId3")]
	public int MaidId3;

	/// <summary>
	/// MaidPct3 is a float while its neighbours are int. Code that reads percentages by slot must
	/// handle both types. Slots 6, 10, 11, 14, 15, 16 and 19 are floats too.
	/// </summary>
	[JSonMember]
	[ProtoMember(9), Column("MaidPct3")]
	public float MaidPct3;

	[JSonMember]
	[ProtoMember(10), Column("MaidId4")]
	public int MaidId4;

	[ProtoMember(11), JSonMember, Column("MaidPct4")]
	public int MaidPct4;

	[ProtoMember(12), JSonMember, Column("MaidId5")]
	public int MaidId5;

	[JSonMember]
	[ProtoMember(13), Column("MaidPct5")]
	public int MaidPct5;

	[ProtoMember(14), JSonMember, Column("MaidId6")]
	public int MaidId6;

	[ProtoMember(15), JSonMember, Column("MaidPct6")]
	public float MaidPct6;

	[JSonMember]
	[ProtoMember(16), Column("MaidId7")]
	public int MaidId7;

	[ProtoMember(17), JSonMember, Column("MaidPct7")]
	public int MaidPct7;

	[JSonMember]
	[ProtoMember(18), Column("MaidId8")]
	public int MaidId8;

	[JSonMember]
	[ProtoMember(19), Column("MaidPct8")]
	public int MaidPct8;

	[JSonMember]
	[ProtoMember(20), Column("MaidId9")]
	public int MaidId9;

	[JSonMember]
	[ProtoMember(21), Column("MaidPct9")]
	public int MaidPct9;

	[ProtoMember(22), JSonMember, Column("MaidId10")]
	public int MaidId10;

	/// <summary>
	/// Pair 10 sits at tags 22 and 23, and both MaidPct10 and MaidPct11 are floats.
	/// </summary>
	[ProtoMember(23), JSonMember, Column("MaidPct10")]
	public float MaidPct10;

	[JSonMember]
	[ProtoMember(24), Column("MaidId11")]
	public int MaidId11;

	[ProtoMember(25), JSonMember, Column("MaidPct11")]
	public float MaidPct11;

	[ProtoMember(26), JSonMember, Column("MaidId12")]
	public int MaidId12;

	[ProtoMember(27), JSonMember, Column("MaidPct12")]
	public int MaidPct12;

	[ProtoMember(28), JSonMember, Column("MaidId13")]
	public int MaidId13;

	[JSonMember]
	[ProtoMember(29), Column("MaidPct13")]
	public int MaidPct13;

	[ProtoMember(30), JSonMember, Column("MaidId14")]
	public int MaidId14;

	[ProtoMember(31), JSonMember, Column("MaidPct14")]
	public float MaidPct14;

	[JSonMember]
	[ProtoMember(32), Column("MaidId15")]
	public int MaidId15;

	[ProtoMember(33), JSonMember, Column("MaidPct15")]
	public float MaidPct15;

	[JSonMember]
	[ProtoMember(34), Column("MaidId16")]
	public int MaidId16;

	[JSonMember]
	[ProtoMember(35), Column("MaidPct16")]
	public float MaidPct16;

	[ProtoMember(36), JSonMember, Column("MaidId17")]
	public int MaidId17;

	[JSonMember]
	[ProtoMember(37), Column("MaidPct17")]
	public int MaidPct17;

	[ProtoMember(38), JSonMember, Column("MaidId18")]
	public int MaidId18;

	[JSonMember]
	[ProtoMember(39), Column("MaidPct18")]
	public int MaidPct18;

	[JSonMember]
	[ProtoMember(40), Column("MaidId19")]
	public int MaidId19;

	[JSonMember]
	[ProtoMember(41), Column("MaidPct19")]
	public float MaidPct19;

	[ProtoMember(42), JSonMember, Column("MaidId20")]
	public int MaidId20;

	/// <summary>
	/// The last pair, at tags 42 and 43, closes the table. A twenty-first pair would need tags 44
	/// and 45.
	/// </summary>
	[ProtoMember(43), JSonMember, Column("MaidPct20")]
	public int MaidPct20;

}
