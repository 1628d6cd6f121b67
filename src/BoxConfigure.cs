/*
 * Describes one box tied to a level and stage. It holds two point amounts, each with its own
 * price, and six item slots, each a flat item, quantity and price triple.
 */
using CodeTitans.JSon;
using ProtoBuf;

[JSonSerializable, ProtoContract]
public class BoxConfigure
{
	[ProtoMember(1), Column("BoxId"), JSonMember]
	public int BoxId;
	[ProtoMember(2), Column("LevelId"), JSonMember]
	public int LevelId;
	[ProtoMember(3), Column("StageId"), JSonMember]
	public int StageId;
	/// <summary>
	/// AP and BP each pair with their own price field and take protobuf numbers 4 to 7, before the
	/// item slots.
	/// </summary>
	[ProtoMember(4), Column("AP"), JSonMember]
	public int AP;
	[ProtoMember(5), Column("ApPrice"), JSonMember]
	public int ApPrice;
	[ProtoMember(6), Column("BP"), JSonMember]
	public int BP;
	[ProtoMember(7), Column("BpPrice"), JSonMember]
	public int BpPrice;
	/// <summary>
	/// Slot N uses protobuf numbers 3N+5, 3N+6 and 3N+7 for item, quantity and price, so slot 1
	/// takes 8 to 10 and slot 6 takes 23 to 25. These numbers identify fields in stored protobuf
	/// data, so renumbering a field stops that data from being read back into the same field.
	/// </summary>
	[ProtoMember(8), Column("item1"), JSonMember]
	public int item1;
	[ProtoMember(9), Column("item1Quantity"), JSonMember]
	public int item1Quantity;
	[ProtoMember(10), Column("item1Price"), JSonMember]
	public int item1Price;
	[ProtoMember(11), Column("item2"), JSonMember]
	public int item2;
	[ProtoMember(12), Column("item2Quantity"), JSonMember]
	public int item2Quantity;
	[ProtoMember(13), Column("item2Price"), JSonMember]
	public int item2Price;
	[ProtoMember(14), Column("item3"), JSonMember]
	public int item3;
	[ProtoMember(15), Column("item3Quantity"), JSonMember]
	public int item3Quantity;
	[ProtoMember(16), Column("item3Price"), JSonMember]
	public int item3Price;
	[ProtoMember(17), Column("item4"), JSonMember]
	public int item4;
	[ProtoMember(18), Column("item4Quantity"), JSonMember]
	public int item4Quantity;
	[ProtoMember(19), Column("item4Price"), JSonMember]
	public int item4Price;
	[ProtoMember(20), Column("item5"), JSonMember]
	public int item5;
	[ProtoMember(21), Column("item5Quantity"), JSonMember]
	public int item5Quantity;
	[ProtoMember(22), Column("item5Price"), JSonMember]
	public int item5Price;
	[ProtoMember(23), Column("item6"), JSonMember]
	public int item6;
	[ProtoMember(24), Column("item6Quantity"), JSonMember]
	public int item6Quantity;
	[ProtoMember(25), Column("item6Price"), JSonMember]
	public int item6Price;
}
