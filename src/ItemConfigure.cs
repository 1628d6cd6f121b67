/*
 * Item definition row read through protobuf-net, CodeTitans JSON and .NET [Serializable]; its only
 * logic is Type, which views the stored ItemType integer as E_ItemType.
 */
using System;
using ProtoBuf;
using CodeTitans.JSon;

[Serializable]
[ProtoContract]
[JSonSerializable]
public class ItemConfigure
{
	//[X]{
	[ProtoMember(1)]
	[Column("id")]
	[JSonMember]
	public long ItemId;
		
	[ProtoMember(2)]
	[Column("itemType")]
	[JSonMember]
	public int ItemType;

	[ProtoMember(3)]
	[Column("itemGroupType")]
	[JSonMember]
	public int ItemGroupType;

	[ProtoMember(4)]
	[Column("itemName")]
	[JSonMember]
	public string ItemName;

	[ProtoMember(5)]
	[Column("itemIcon")]
	[JSonMember]
	public string ItemIcon;

	[ProtoMember(6)]
	[Column("maxUsePerCombat")]
	[JSonMember]
	public int MaxUsePerCombat;

	[ProtoMember(7)]
	[Column("carryLimit")]
	[JSonMember]
	public int CarryLimit;

	[ProtoMember(8)]
	[Column("itemSkillId")]
	[JSonMember]
	public int itemSkillId;

	[ProtoMember(9)]
	[Column("itemDescription")]
	[JSonMember]
	public string ItemDescription;

	[ProtoMember(10)]
	[Column("arg1")]
	[JSonMember]
	public int arg1;

	[ProtoMember(11)]
	[Column("arg2")]
	[JSonMember]
	public int arg2;

	//[X]}

	public
	E_ItemType Type {
		// The setter writes back to ItemType, so the serialized field and Type always agree;
		// unknown integers read back as unnamed enum values.
		set { ItemType = (int)value; }
		get { return (E_ItemType)ItemType;}
	}
}
