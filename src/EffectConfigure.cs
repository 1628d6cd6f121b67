/*
 * Holds one effect row, serialized through protobuf-net tags and JSON members, and exposes its
 * integer target as E_SkillTarget. It implements IEffectOrBuff, as SkillBuffConfigure also does.
 */
using CodeTitans.JSon;
using ProtoBuf;

[ProtoContract][JSonSerializable]
public class EffectConfigure : IEffectOrBuff
{

	[ProtoMember(1), Column("id"), JSonMember]
	public int id { get; set; }
	[ProtoMember(2), Column("target"), JSonMember]
	public int target { get; set; }
	[ProtoMember(3), Column("number"), JSonMember]
	public int number { get; set; }
	[ProtoMember(4), Column("material_id"), JSonMember]
	public int materialID;
	[ProtoMember(5), Column("param_x"), JSonMember]
	public float paramX { get; set; }
	[ProtoMember(6), Column("param_y"), JSonMember]
	public float paramY { get; set; }
	[ProtoMember(7), Column("param_a"), JSonMember]
	public float paramA { get; set; }
	[ProtoMember(8), Column("param_b"), JSonMember]
	public float paramB { get; set; }
	[ProtoMember(9), Column("display"), JSonMember]
	public int display;
	[ProtoMember(10), Column("description"), JSonMember]
	public string description;
	[ProtoMember(11), Column("number2"), JSonMember]
	public int number2 { get; set; }

	/// <summary>
	/// Casts without validation, so an int outside the enum's defined values round-trips unchanged.
	/// Having no ProtoMember, it is not written itself.
	/// </summary>
	public E_SkillTarget Target
	{
		get { return (E_SkillTarget)target; }
		set { target = (int)value; }
	}
}
