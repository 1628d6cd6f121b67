/*
 * Describes one alchemy formula as a flat row mapped by JSON, protobuf and Column attributes, with
 * no logic of its own. It lists a requirement block (level, time, currency, maid class), seven
 * material id and count pairs, and four result item slots, each with a chance, an item type and an
 * id. Enum-typed values are carried by int wrapper properties so the serializers see plain
 * numbers.
 */
using CodeTitans.JSon;
using ProtoBuf;

[ProtoContract]
[JSonSerializable]
public class FormulaConfigure
{
	[JSonMember][ProtoMember(1)][Column("id")]
	public long FormulaId;  //priceId
	[JSonMember][ProtoMember(2)][Column("formulaName")]
	public string FormulaName;
	[JSonMember][ProtoMember(3)][Column("spriteName")]
	public string SpriteName;
	[JSonMember][ProtoMember(4)][Column("atlasName")]
	public string AtlasName;
	[JSonMember][ProtoMember(5)][Column("formulaType")]
	public int iFormulaType { get { return (int)FormulaType; } set { FormulaType = (FORMULA_TYPE)value; } }
	/// <summary>
	/// Backing enum for iFormulaType; it has no serializer attributes, so it is filled only through
	/// the wrapper.
	/// </summary>
	public FORMULA_TYPE FormulaType;
	[JSonMember][ProtoMember(6)][Column("requireAlchemyLv")]
	public int RequireAlchemyLevel;
	[JSonMember][ProtoMember(7)][Column("requireTime")]
	public int RequireTime; //minutes
	[JSonMember][ProtoMember(8)][Column("chance")]
	public int Chance;
	[JSonMember][ProtoMember(9)][Column("requireMaidClass")]
	public long RequireMaidClass;   //-1--可以显示
	[JSonMember][ProtoMember(10)][Column("successGainEXP")]
	public int SuccessGainEXP;

	/// <summary>
	/// Seven material slots follow as id and count pairs; slot n uses MaterialnID with
	/// MaterialnCount, and the protobuf tags run 11 to 24 in that order.
	/// </summary>
	[JSonMember][ProtoMember(11)][Column("material1ID")]
	public long Material1ID;
	[JSonMember][ProtoMember(12)][Column("material1Count")]
	public int Material1Count;
	[JSonMember][ProtoMember(13)][Column("material2ID")]
	public long Material2ID;
	[JSonMember][ProtoMember(14)][Column("material2Count")]
	public int Material2Count;
	[JSonMember][ProtoMember(15)][Column("material3ID")]
	public long Material3ID;
	[JSonMember][ProtoMember(16)][Column("material3Count")]
	public int Material3Count;
	[JSonMember][ProtoMember(17)][Column("material4ID")]
	public long Material4ID;
	[JSonMember][ProtoMember(18)][Column("material4Count")]
	public int Material4Count;
	[JSonMember][ProtoMember(19)][Column("material5ID")]
	public long Material5ID;
	[JSonMember][ProtoMember(20)][Column("material5Count")]
	public int Material5Count;
	[JSonMember][ProtoMember(21)][Column("material6ID")]
	public long Material6ID;
	[JSonMember][ProtoMember(22)][Column("material6Count")]
	public int Material6Count;
	[JSonMember][ProtoMember(23)][Column("material7ID")]
	public long Material7ID;
	[JSonMember][ProtoMember(24)][Column("material7Count")]
	public int Material7Count;

	/// <summary>
	/// Four result item slots follow, each as chance, type and id with consecutive tags; the type
	/// goes through an int wrapper like iFormulaType.
	/// </summary>
	[JSonMember][ProtoMember(25)][Column("item1Chance")]
	public int Item1Chance;
	[JSonMember][ProtoMember(26)][Column("item1Type")]
	public int iItem1Type { get { return (int)Item1Type; } set { Item1Type = (ITEM_TYPE)value; } }
	public ITEM_TYPE Item1Type;
	[JSonMember][ProtoMember(27)][Column("item1Id")]
	public long Item1Id;

	[JSonMember][ProtoMember(28)][Column("item2Chance")]
	public int Item2Chance;
	[JSonMember][ProtoMember(29)][Column("item2Type")]
	public int iItem2Type { get { return (int)Item2Type; } set { Item2Type = (ITEM_TYPE)value; } }
	public ITEM_TYPE Item2Type;
	[JSonMember][ProtoMember(30)][Column("item2Id")]
	public long Item2Id;

	[JSonMember][ProtoMember(31)][Column("item3Chance")]
	public int Item3Chance;
	[JSonMember][ProtoMember(32)][Column("item3Type")]
	public int iItem3Type { get { return (int)Item3Type; } set { Item3Type = (ITEM_TYPE)value; } }
	public ITEM_TYPE Item3Type;
	[JSonMember][ProtoMember(33)][Column("item3Id")]
	public long Item3Id;

	[JSonMember][ProtoMember(34)][Column("item4Chance")]
	public int Item4Chance;
	[JSonMember][ProtoMember(35)][Column("item4Type")]
	public int iItem4Type { get { return (int)Item4Type; } set { Item4Type = (ITEM_TYPE)value; } }
	public ITEM_TYPE Item4Type;
	[JSonMember][ProtoMember(36)][Column("item4Id")]
	public long Item4Id;

	[JSonMember][ProtoMember(37)][Column("critChanceParam")]
	public float CritChanceParam;

	[JSonMember][ProtoMember(38)][Column("formulaDescription")]
	public string FormulaDescription;

	[JSonMember][ProtoMember(39)][Column("requireCurrency")]
	public int RequireCurrency;
	[JSonMember][ProtoMember(40)][Column("failReturnType")]
	public int FailReturnType;

	[JSonMember][ProtoMember(41)][Column("formulaExpired")]
	public int FormulaExpired;
}
