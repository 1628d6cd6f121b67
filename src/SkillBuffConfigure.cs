/*
 * Holds one buff row, serialized through protobuf-net tags and JSON members. It implements
 * IEffectOrBuff like EffectConfigure and shares its target, number, material, param, display,
 * description and number2 members, adding buff-only ints and a chance.
 */
using CodeTitans.JSon;
using ProtoBuf;

[ProtoContract][JSonSerializable]
public class SkillBuffConfigure : IEffectOrBuff
{
	[ProtoMember(1), Column("id"), JSonMember]
	public int id { get; set; }
	[ProtoMember(2), Column("icon"), JSonMember]
	public int icon;
	[ProtoMember(3), Column("good_bad"), JSonMember]
	public int good_bad;
	[ProtoMember(4), Column("category"), JSonMember]
	public int category;
	[ProtoMember(5), Column("type"), JSonMember]
	public int type;
	[ProtoMember(6), Column("priority"), JSonMember]
	public int priority;
	[ProtoMember(7), Column("round"), JSonMember]
	public int round;
	/// <summary>
	/// Shared members sit at different tags than in EffectConfigure: target is 8 here and 2 there,
	/// so serialized data of one type cannot be read as the other.
	/// </summary>
	[ProtoMember(8), Column("target"), JSonMember]
	public int target { get; set; }
	[ProtoMember(9), Column("number"), JSonMember]
	public int number { get; set; }
	[ProtoMember(10), Column("chance"), JSonMember]
	public float chance;
	[ProtoMember(11), Column("material_id"), JSonMember]
	public int materialID;
	[ProtoMember(12), Column("param_x"), JSonMember]
	public float paramX { get; set; }
	[ProtoMember(13), Column("param_y"), JSonMember]
	public float paramY { get; set; }
	[ProtoMember(14), Column("param_a"), JSonMember]
	public float paramA { get; set; }
	[ProtoMember(15), Column("param_b"), JSonMember]
	public float paramB { get; set; }
	[ProtoMember(16), Column("display"), JSonMember]
	public int display;
	[ProtoMember(17), Column("description"), JSonMember]
	public string description;
	[ProtoMember(18), Column("number2"), JSonMember]
	public int number2 { get; set; }

	/// <summary>
	/// Same unchecked int-to-enum cast as in EffectConfigure.
	/// </summary>
	public E_SkillTarget Target
	{
		get { return (E_SkillTarget)target; }
		set { target = (int)value; }
	}
}
