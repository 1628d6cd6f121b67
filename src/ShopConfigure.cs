/*
 * Shop entry row with a cost given by CostType and Cost, an item given by ItemType, ItemId and
 * ItemAmount, a BuyLimit column, and one limit column per VIP level from 0 to 15. C_Type and
 * S_Type expose CostType and ItemType as E_CostType and E_ShopItemType. They write through to the
 * integers, so serialization sees enum changes. Rows are read through protobuf-net, CodeTitans
 * JSON and .NET [Serializable].
 */
using System;
using ProtoBuf;
using CodeTitans.JSon;

[Serializable]
[ProtoContract]
[JSonSerializable]
public class ShopConfigure
{
    //[X]{
    [ProtoMember(1)]
    [Column("id")]
    [JSonMember]
    public int id;

	[ProtoMember(2)]
	[Column("CostType")]
	[JSonMember]
	public int CostType;

	[ProtoMember(3)]
	[Column("Cost")]
	[JSonMember]
	public int Cost;

	[ProtoMember(4)]
	[Column("ItemType")]
	[JSonMember]
	public int ItemType;

	/// <summary>
	/// ItemId is an int here while ItemConfigure.ItemId is a long, so comparisons between them
	/// widen this value.
	/// </summary>
	[ProtoMember(5)]
	[Column("ItemId")]
	[JSonMember]
	public int ItemId;
	
    [ProtoMember(6)]
    [Column("ItemAmount")]
    [JSonMember]
    public int ItemAmount;

    [ProtoMember(7)]
	[Column("BuyLimit")]
	[JSonMember]
	public int buyLimit;

	/// <summary>
	/// The sixteen VIP limits are separate fields with proto numbers 8 to 23 in level order, not an
	/// array, so picking one by VIP level needs an explicit mapping.
	/// </summary>
	[ProtoMember(8)]
	[Column("Vip0Limit")]
	[JSonMember]
	public int vip0Limit;

	[ProtoMember(9)]
	[Column("Vip1Limit")]
	[JSonMember]
	public int vip1Limit;

	[ProtoMember(10)]
	[Column("Vip2Limit")]
	[JSonMember]
	public int vip2Limit;

	[ProtoMember(11)]
	[Column("Vip3Limit")]
	[JSonMember]
	public int vip3Limit;

	[ProtoMember(12)]
	[Column("Vip4Limit")]
	[JSonMember]
	public int vip4Limit;

	[ProtoMember(13)]
	[Column("Vip5Limit")]
	[JSonMember]
	public int vip5Limit;

	[ProtoMember(14)]
	[Column("Vip6Limit")]
	[JSonMember]
	public int vip6Limit;

	[ProtoMember(15)]
	[Column("Vip7Limit")]
	[JSonMember]
	public int vip7Limit;

	[ProtoMember(16)]
	[Column("Vip8Limit")]
	[JSonMember]
	public int vip8Limit;

	[ProtoMember(17)]
	[Column("Vip9Limit")]
	[JSonMember]
	public int vip9Limit;

	[ProtoMember(18)]
	[Column("Vip10Limit")]
	[JSonMember]
	public int vip10Limit;
    [ProtoMember(19)]
    [Column("Vip11Limit")]
    [JSonMember]
    public int vip11Limit;
    [ProtoMember(20)]
    [Column("Vip12Limit")]
    [JSonMember]
    public int vip12Limit;
    [ProtoMember(21)]
    [Column("Vip13Limit")]
    [JSonMember]
    public int vip13Limit;
    [ProtoMember(22)]
    [Column("Vip14Limit")]
    [JSonMember]
    public int vip14Limit;
    [ProtoMember(23)]
    [Column("Vip15Limit")]
    [JSonMember]
    public int vip15Limit;

    //[X]}

    public
	E_CostType C_Type {
		set { CostType = (int)value; }
		get { return (E_CostType)CostType;}
	}
	
	public
	E_ShopItemType S_Type {
		set {ItemType = (int)value;}
		get {return (E_ShopItemType)ItemType;}
	}
}
