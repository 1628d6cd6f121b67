/*
 * Tower reward row holding fifteen item type and id pairs in fixed numbered fields, plus name,
 * difficulty and background strings. Protobuf tags run in pairs: ItemTypeN uses tag 2N and ItemIDN
 * uses tag 2N+1. For example, pair 7 uses tags 14 and 15, which leaves tags 32–34 for the three
 * strings.
 */
using ProtoBuf;
using CodeTitans.JSon;
using UnityEngine;

[JSonSerializable]
[ProtoContract]
public class TowerRewardConfigure 
{
	[Column("id")]		[ProtoMember(1)]	[JSonMember]	public int id;
	
	/// <summary>
	/// Pairs with itemID1. The class offers no array view of the fifteen pairs, so callers read
	/// them field by field.
	/// </summary>
	[Column("ItemType1")]		[ProtoMember(2)]	[JSonMember]	public int itemType1;

	[Column("ItemID1")]		[ProtoMember(3)]	[JSonMember]	public int itemID1;

	[Column("ItemType2")]		[ProtoMember(4)]	[JSonMember]	public int itemType2;

	[Column("ItemID2")]		[ProtoMember(5)]	[JSonMember]	public int itemID2;


	[Column("ItemType3")]		[ProtoMember(6)]	[JSonMember]	public int itemType3;


	[Column("ItemID3")]		[ProtoMember(7)]	[JSonMember]	public int itemID3;


	[Column("ItemType4")]		[ProtoMember(8)]	[JSonMember]	public int itemType4;


	[Column("ItemID4")]		[ProtoMember(9)]	[JSonMember]	public int itemID4;


	[Column("ItemType5")]		[ProtoMember(10)]	[JSonMember]	public int itemType5;


	[Column("ItemID5")]		[ProtoMember(11)]	[JSonMember]	public int itemID5;


	[Column("ItemType6")]		[ProtoMember(12)]	[JSonMember]	public int itemType6;


	[Column("ItemID6")]		[ProtoMember(13)]	[JSonMember]	public int itemID6;

	[Column("ItemType7")]		[ProtoMember(14)]	[JSonMember]	public int itemType7;


	[Column("ItemID7")]		[ProtoMember(15)]	[JSonMember]	public int itemID7;


	[Column("ItemType8")]		[ProtoMember(16)]	[JSonMember]	public int itemType8;


	[Column("ItemID8")]		[ProtoMember(17)]	[JSonMember]	public int itemID8;


	[Column("ItemType9")]		[ProtoMember(18)]	[JSonMember]	public int itemType9;


	[Column("ItemID9")]		[ProtoMember(19)]	[JSonMember]	public int itemID9;


	[Column("ItemType10")]		[ProtoMember(20)]	[JSonMember]	public int itemType10;


	[Column("ItemID10")]		[ProtoMember(21)]	[JSonMember]	public int itemID10;


	[Column("ItemType11")]		[ProtoMember(22)]	[JSonMember]	public int itemType11;


	[Column("ItemID11")]		[ProtoMember(23)]	[JSonMember]	public int itemID11;


	[Column("ItemType12")]		[ProtoMember(24)]	[JSonMember]	public int itemType12;


	[Column("ItemID12")]		[ProtoMember(25)]	[JSonMember]	public int itemID12;


	[Column("ItemType13")]		[ProtoMember(26)]	[JSonMember]	public int itemType13;


	[Column("ItemID13")]		[ProtoMember(27)]	[JSonMember]	public int itemID13;


	[Column("ItemType14")]		[ProtoMember(28)]	[JSonMember]	public int itemType14;


	[Column("ItemID14")]		[ProtoMember(29)]	[JSonMember]	public int itemID14;


	[Column("ItemType15")]		[ProtoMember(30)]	[JSonMember]	public int itemType15;


	[Column("ItemID15")]		[ProtoMember(31)]	[JSonMember]	public int itemID15;


	/// <summary>
	/// Tag 34 is the highest here, so a new field needs tag 35 or above; reusing a number would
	/// misread data serialized under the old layout.
	/// </summary>
	[Column("TowerName")]		[ProtoMember(32)]	[JSonMember]	public string towerName;
	
	[Column("TowerDifficulty")]		[ProtoMember(33)]	[JSonMember]	public string towerDifficulty;

	/// <summary>
	/// Read from the column TowerBg, while TowerConfigure reads its own towerBg from a column
	/// spelled towerBg; nothing links the two values.
	/// </summary>
	[Column("TowerBg")]		[ProtoMember(34)]	[JSonMember]	public string towerBg;
}
