/*
 * Holds alchemy configuration rows for skills, for the maids that make up combo skills, and for
 * experience per alchemy level, each readable through protobuf-net and CodeTitans JSON. A skill
 * exposes its integer type as ALCHEMY_SKILL_TYPE. For combo skills, it finds the member row whose
 * id equals its own in StaticConfigure.ins, and that row turns its four maid id slots into
 * MaidConfigure entries. Both lookups run on first read and keep the result, so the static tables
 * must be loaded before either property is read.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using CodeTitans.JSon;

[ProtoContract]
[JSonSerializable]
public class AlchemySkillConfigure
{
    //[X]{
    [ProtoMember(1)]
    [Column("id")]
    [JSonMember]
    public int id;

    [ProtoMember(2)]
    [Column("name")]
    [JSonMember]
    public string name;

    [ProtoMember(3)]
    [Column("type")]
    [JSonMember]
    public int type;

    [ProtoMember(4)]
    [Column("icon")]
    [JSonMember]
    public string icon;

    [ProtoMember(5)]
    [Column("successRatePlus")]
    [JSonMember]
    public int successRatePlus;

    [ProtoMember(6)]
    [Column("acceleratePercentPlus")]
    [JSonMember]
    public int acceleratePercentPlus;

    [ProtoMember(7)]
    [Column("accelerateAmountPlus")]
    [JSonMember]
    public int accelerateAmountPlus;

    [ProtoMember(8)]
    [Column("criticleRatePlus")]
    [JSonMember]
    public int criticleRatePlus;

    [ProtoMember(9)]
    [Column("moneyCostMinus")]
    [JSonMember]
    public int moneyCostMinus;

    [ProtoMember(10)]
    [Column("AlchemyValuePlus")]
    [JSonMember]
    public int AlchemyValuePlus;

    [ProtoMember(11)]
    [Column("AlchemyExpPlus")]
    [JSonMember]
    public int AlchemyExpPlus;

    [ProtoMember(12)]
    [Column("description")]
    [JSonMember]
    public string description;
    //[X]}

    public
    ALCHEMY_SKILL_TYPE Type {
        // Writing Type stores the enum's integer in type, the serialized field; an integer with no
        // enum name reads back as an unnamed enum value rather than failing.
        set { type = (int)value; }
        get { return (ALCHEMY_SKILL_TYPE)type;}
    }


	#region 女仆组合配置项
	AlchemyComboSkillMemberConfigure m_comboMaid;
	public AlchemyComboSkillMemberConfigure ComboMaid
	{
		get
		{
			// Non-combo skills return null without a search. A combo skill with id 5 takes the
			// member row with id 5, and if no such row exists the field stays null and the search
			// repeats on the next read.
			if(m_comboMaid == null && Type == ALCHEMY_SKILL_TYPE.TYPE_COMBO)
				m_comboMaid = StaticConfigureExtension.Find(StaticConfigure.ins.alchemyComboSkillsMember, (x => x.id == this.id));
			return m_comboMaid;
		}
	}
	#endregion
}



[ProtoContract]
[JSonSerializable]
public class AlchemyComboSkillMemberConfigure
{
	[ProtoMember(1)]
	[Column("id")]
	[JSonMember]
	public int id;
	
	[ProtoMember(2)]
	[Column("maid1")]
	[JSonMember]
	public int maid1;
	
	[ProtoMember(3)]
	[Column("maid2")]
	[JSonMember]
	public int maid2;
	
	[ProtoMember(4)]
	[Column("maid3")]
	[JSonMember]
	public int maid3;
	
	[ProtoMember(5)]
	[Column("maid4")]
	[JSonMember]
	public int maid4;
	
	
	MaidConfigure[] m_maidConfs;
	
	/// <summary>
	/// Ids of zero or below count as empty slots and are skipped, and ids with no maid row are
	/// dropped, so the list gets shorter instead of gaining null entries.
	/// </summary>
	static void AddMaidConf(ref List<MaidConfigure> maidConfs, int maidID)
	{
		if(maidID <= 0)return;
		MaidConfigure maidConf = StaticConfigureExtension.Find(StaticConfigure.ins.maids, (x => x.id == maidID));
		if(maidConf != null)
			maidConfs.Add(maidConf);
	}
	
	/// <summary>
	/// 组合技能配置的女仆配置
	/// </summary>
	/// <value>The maid config.</value>
	public MaidConfigure[] MaidConfs{
		get {
			// Built once in slot order: maid1=3, maid2=0, maid3=7, maid4=0 yields [maid 3, maid 7]
			// if both exist. An empty array is kept too, so later edits to the ids or the maid
			// table are not picked up.
			if(m_maidConfs == null) {
				List<MaidConfigure> confs = new List<MaidConfigure>();
				AddMaidConf(ref confs, maid1);
				AddMaidConf(ref confs, maid2);
				AddMaidConf(ref confs, maid3);
				AddMaidConf(ref confs, maid4);
				
				m_maidConfs = confs.ToArray();
			}
			return m_maidConfs;
		}
	}	
}


/// <summary>
/// 炼金等级所需经验值
/// </summary>
[ProtoContract]
[JSonSerializable]
public class AlchemyLevelNeedExp
{
    //[X]{
    [ProtoMember(1)]
    [Column("Level")]
    [JSonMember]
    public int Level;
    [ProtoMember(2)]
    [Column("NextExp")]
    [JSonMember]
    public int NextExp;
    //[X]}
}
