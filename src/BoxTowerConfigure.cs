/*
 * Describes one tower box: a closed picture name, an open picture name and fifteen reward slots.
 * Each slot is a type, id and count triple held in flat fields rather than an array, so code must
 * reach each slot through its own field name.
 */
using CodeTitans.JSon;
using ProtoBuf;

[JSonSerializable, ProtoContract]
public class BoxTowerConfigure
{
	/// <summary>
	/// The column is id but the field is BoxId, so table lookups use id while code uses BoxId.
	/// </summary>
	[ProtoMember(1), Column("id"), JSonMember]
	public int BoxId;
	[ProtoMember(2), Column("BoxPic"), JSonMember]
	public string BoxPic;
	/// <summary>
	/// Both picture fields are plain strings, and nothing here checks them.
	/// </summary>
	[ProtoMember(3), Column("BoxPicOpen"), JSonMember]
	public string BoxPicOpen;
	/// <summary>
	/// Slot N uses protobuf number 3N+1 for type, 3N+2 for id and 3N+3 for count, so slot 1 takes
	/// 4, 5 and 6 and slot 15 takes 46, 47 and 48.
	/// </summary>
	[ProtoMember(4), Column("ItemType1"), JSonMember]
	public int itemType1;
	/// <summary>
	/// Column names start with a capital, as in ItemID1, while fields start lower case, as in
	/// itemID1. The column attribute, not the field name, gives the table name.
	/// </summary>
	[ProtoMember(5), Column("ItemID1"), JSonMember]
	public int itemID1;
	[ProtoMember(6), Column("ItemCount1"), JSonMember]
	public int itemCount1;
	[ProtoMember(7), Column("ItemType2"), JSonMember]
	public int itemType2;
	[ProtoMember(8), Column("ItemID2"), JSonMember]
	public int itemID2;
	[ProtoMember(9), Column("ItemCount2"), JSonMember]
	public int itemCount2;
	[ProtoMember(10), Column("ItemType3"), JSonMember]
	public int itemType3;
	[ProtoMember(11), Column("ItemID3"), JSonMember]
	public int itemID3;
	[ProtoMember(12), Column("ItemCount3"), JSonMember]
	public int itemCount3;
	[ProtoMember(13), Column("ItemType4"), JSonMember]
	public int itemType4;
	[ProtoMember(14), Column("ItemID4"), JSonMember]
	public int itemID4;
	[ProtoMember(15), Column("ItemCount4"), JSonMember]
	public int itemCount4;
	[ProtoMember(16), Column("ItemType5"), JSonMember]
	public int itemType5;
	[ProtoMember(17), Column("ItemID5"), JSonMember]
	public int itemID5;
	[ProtoMember(18), Column("ItemCount5"), JSonMember]
	public int itemCount5;
	[ProtoMember(19), Column("ItemType6"), JSonMember]
	public int itemType6;
	[ProtoMember(20), Column("ItemID6"), JSonMember]
	public int itemID6;
	[ProtoMember(21), Column("ItemCount6"), JSonMember]
	public int itemCount6;
	[ProtoMember(22), Column("ItemType7"), JSonMember]
	public int itemType7;
	[ProtoMember(23), Column("ItemID7"), JSonMember]
	public int itemID7;
	[ProtoMember(24), Column("ItemCount7"), JSonMember]
	public int itemCount7;
	[ProtoMember(25), Column("ItemType8"), JSonMember]
	public int itemType8;
	[ProtoMember(26), Column("ItemID8"), JSonMember]
	public int itemID8;
	[ProtoMember(27), Column("ItemCount8"), JSonMember]
	public int itemCount8;
	[ProtoMember(28), Column("ItemType9"), JSonMember]
	public int itemType9;
	[ProtoMember(29), Column("ItemID9"), JSonMember]
	public int itemID9;
	[ProtoMember(30), Column("ItemCount9"), JSonMember]
	public int itemCount9;
	/// <summary>
	/// Slots 10 to 15 keep the same layout. If a slot is removed, its numbers must stay unused
	/// rather than letting later slots shift down, or stored data would land in the wrong fields.
	/// </summary>
	[ProtoMember(31), Column("ItemType10"), JSonMember]
	public int itemType10;
	[ProtoMember(32), Column("ItemID10"), JSonMember]
	public int itemID10;
	[ProtoMember(33), Column("ItemCount10"), JSonMember]
	public int itemCount10;
	[ProtoMember(34), Column("ItemType11"), JSonMember]
	public int itemType11;
	[ProtoMember(35), Column("ItemID11"), JSonMember]
	public int itemID11;
	[ProtoMember(36), Column("ItemCount11"), JSonMember]
	public int itemCount11;
	[ProtoMember(37), Column("ItemType12"), JSonMember]
	public int itemType12;
	[ProtoMember(38), Column("ItemID12"), JSonMember]
	public int itemID12;
	[ProtoMember(39), Column("ItemCount12"), JSonMember]
	public int itemCount12;
	[ProtoMember(40), Column("ItemType13"), JSonMember]
	public int itemType13;
	[ProtoMember(41), Column("ItemID13"), JSonMember]
	public int itemID13;
	[ProtoMember(42), Column("ItemCount13"), JSonMember]
	public int itemCount13;
	[ProtoMember(43), Column("ItemType14"), JSonMember]
	public int itemType14;
	[ProtoMember(44), Column("ItemID14"), JSonMember]
	public int itemID14;
	[ProtoMember(45), Column("ItemCount14"), JSonMember]
	public int itemCount14;
	[ProtoMember(46), Column("ItemType15"), JSonMember]
	public int itemType15;
	/// <summary>
	/// ItemCount15 holds 48, the highest protobuf number in this class, so a new field must not
	/// reuse any number from 1 to 48.
	/// </summary>
	[ProtoMember(47), Column("ItemID15"), JSonMember]
	public int itemID15;
	[ProtoMember(48), Column("ItemCount15"), JSonMember]
	public int itemCount15;
}
