/*
 * Describes one skill and lazily resolves related rows from StaticConfigure.ins. The effect and
 * buff id slots become cached lists, and combo skills find their ComboMaidConfigure by the skill's
 * own id. The maid members sum carriage points or report which configured maids have no MaidInfo
 * with a matching configid. Each cache is filled on first read and never cleared, so later changes
 * to the id fields or the static tables are not seen.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

using CodeTitans.JSon;
using ProtoBuf;

[ProtoContract][JSonSerializable]
public class SkillConfigure
{    
    [ProtoMember(1),Column("id"),JSonMember]
	public int id;
    [ProtoMember(2),Column("type"),JSonMember]
	public int type;
    [ProtoMember(3),Column("name"),JSonMember]
	public string name;
    [ProtoMember(4),Column("icon"),JSonMember]
	public string icon;
    [ProtoMember(5),Column("priority"),JSonMember]
	public int priority;
    [ProtoMember(6),Column("timing"),JSonMember]
	public int timing;
    [ProtoMember(7),Column("condition"),JSonMember]
	public int condition;
    [ProtoMember(8),Column("param_c"),JSonMember]
	public float param_c;
    [ProtoMember(9),Column("chance"),JSonMember]
	public float chance;
    [ProtoMember(10),Column("effect1"),JSonMember]
	public int effect1;
    [ProtoMember(11),Column("effect2"),JSonMember]
	public int effect2;
    [ProtoMember(12),Column("effect3"),JSonMember]
	public int effect3;
    [ProtoMember(13),Column("buff1"),JSonMember]
	public int buff1;
    [ProtoMember(14),Column("buff2"),JSonMember]
	public int buff2;
    [ProtoMember(15),Column("description"),JSonMember]
	public string description;

    public E_SkillType Type
    {
        get{return (E_SkillType)type;}
        set{type = (int)value;}
    }
    public E_SkillTiming Timing
    {
        get{return (E_SkillTiming)timing;}
        set{timing = (int)value;}
    }
    public E_SkillCondition Condition
    {
        get{return (E_SkillCondition)condition;}
        set{condition = (int)value;}
    }

    private List<EffectConfigure> m_effects;
    public List<EffectConfigure> Effects
    {
        get 
		{
            if (m_effects == null)
			{
                // A row matches if its id equals any of the three slots, so an id found in no row
                // adds nothing.
                EffectConfigure[]  effects = StaticConfigureExtension.FindAll(StaticConfigure.ins.effects, x=>x.id == effect1 || x.id == effect2 || x.id == effect3);
                m_effects = new List<EffectConfigure>(effects);
            }
            return m_effects;
        }
    }

    private List<SkillBuffConfigure> m_buffs;
    public List<SkillBuffConfigure> Buffs
    {
        get 
		{
            if (m_buffs == null)
			{
                // Same lookup over skillBuffs with the two buff slots.
                SkillBuffConfigure[] buffs = StaticConfigureExtension.FindAll(StaticConfigure.ins.skillBuffs, x=>x.id == buff1 || x.id == buff2);
                m_buffs = new List<SkillBuffConfigure>(buffs);
            }
            return m_buffs;
        }
    }

    private ComboMaidConfigure m_comboMaid;
    private ComboMaidConfigure ComboMaid
    {
        get
        {
            
            // Only ActiveCombo and PassiveCombo skills get a ComboMaid. For other types it stays
            // null, so MaidConfs, TotalMaidCount, TotalCPCost and the Get methods throw
            // NullReferenceException. A combo skill with no matching row gets a
            // default-constructed ComboMaidConfigure.
            if (m_comboMaid == null)
            {
                if(this.Type == E_SkillType.ActiveCombo ||
                    this.Type == E_SkillType.PassiveCombo)
                {
					m_comboMaid = StaticConfigureExtension.Find(StaticConfigure.ins.comboMaids, x => x.id == id);                    
                    if(m_comboMaid == null)
                        m_comboMaid = new ComboMaidConfigure();
                }
            }
            return m_comboMaid;
        }
    }

    public MaidConfigure[] MaidConfs
    {
        get { return ComboMaid.MaidConfs; }
    }

    public int TotalMaidCount
    {
        get { return ComboMaid.MaidConfs.Length; }
    }

    /// <summary>
    /// A value of -1 marks the sum as not yet computed. The sum is cached on first read; for
    /// example, carriage points 2, 3 and 5 give 10.
    /// </summary>
    private int m_totalCPCost = -1;
    public  int TotalCPCost
    {
        get
        {
            if (m_totalCPCost == -1)
            {
                m_totalCPCost = 0;
                foreach (var item in ComboMaid.MaidConfs)
                {
                    m_totalCPCost += item.carriagePoint;
                }
            }
            return m_totalCPCost;
        }
    }

    public int GetCostNeeded(List<MaidInfo> comboMaids)
    {
        // Returns -777 for a null list. Otherwise it sums carriagePoint over configured maids with
        // no configid match; for example, maids 10, 11 and 12 costing 2, 3 and 5, with only
        // configid 11 present, give 7.
        if(comboMaids == null)
            return -777;

        int cp = 0;
        foreach (var conf in ComboMaid.MaidConfs)
        {
            if (comboMaids.Exists(x => x.configid == conf.id) == false)
                cp += conf.carriagePoint;
        }
        return cp;
    }

    /// <summary>
    /// Lists the ids of configured maids missing from comboMaids, in MaidConfs order. It has no
    /// null check, so a null list throws.
    /// </summary>
    public int[] GetMaidsNeeded(List<MaidInfo> comboMaids)
    {
        List<int> needs = new List<int>();
        foreach (var conf in ComboMaid.MaidConfs)
        {
            if (comboMaids.Exists(x => x.configid == conf.id) == false)
                needs.Add(conf.id);
        }
        return needs.ToArray();
    }

    /// <summary>
    /// Counts the same missing maids: 2 for ids 10, 11 and 12 with only 11 present. A null list
    /// throws here too.
    /// </summary>
    public int GetMaidsCountNeeded(List<MaidInfo> comboMaids)
    {
        int cnt = 0;
        foreach (var conf in ComboMaid.MaidConfs)
        {
            if (comboMaids.Exists(x => x.configid == conf.id) == false)
                ++cnt;
        }
        return cnt;
    }
}
